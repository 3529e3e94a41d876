/*
 * Factory that returns SqlClient command, connection, adapter and parameter objects; DBHelper uses
 * it through its shared Provider instance.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
namespace ha
{
    public class DbBase
    {
        public DbCommand CreateCommand()
        {
            return new SqlCommand();
        }
        public DbConnection CreateConnection()
        {
            return new SqlConnection();
        }
        public DbDataAdapter CreateDataAdapter()
        {
            return new SqlDataAdapter();
        }
        public DbParameter CreateParameter()
        {
            return new SqlParameter();
        }
    }
}
