/*
 * Runs SQL through the SqlClient objects made by the shared DbBase in Provider. Each public method
 * either opens its own connection from a string (the shorter overloads pass DBConfig.ConString) or
 * reuses a caller's connection or transaction. In every case the command then goes to
 * PrepareCommand, which opens the connection if needed, applies the shared Timeout and attaches
 * the parameters. The variants return the affected row count, a fixed true, an output @id, or a
 * DataTable. After a successful call the parameters are cleared so the same DbParameter objects
 * can be added to another command.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ha;

namespace ha
{
    public abstract class DBHelper
    {
        //数据库命令超时时间
        public static int Timeout = 30;
        //自定的数据库对象
        public static DbBase Provider = new DbBase();
        /// <summary>
        /// Restores the shared Timeout that PrepareCommand copies into every command; since Timeout
        /// is static, a change made for one call affects every later command until this runs.
        /// </summary>
        public static void SetTimeoutDefault()
        {
            Timeout = 30;
        }
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return ExecuteNonQuery(DBConfig.ConString, cmdType, cmdText, commandParameters);
        }
        /// <summary>
        /// Owns its connection: the using block closes it on return or on an exception. Returns the
        /// affected-row count, e.g. 0 for an update whose WHERE clause matches nothing.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = Provider.CreateCommand();
            using (DbConnection conn = Provider.CreateConnection())
            {
                conn.ConnectionString = connectionString;
                //打开连接
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }
        /// <summary>
        /// Uses the caller's connection and leaves it open afterwards, even if PrepareCommand had
        /// to open it; closing it is the caller's job.
        /// </summary>
        public static int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = Provider.CreateCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        /// <summary>
        /// Runs on trans.Connection inside trans; commit or rollback stays with the caller.
        /// </summary>
        public static int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = Provider.CreateCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        public static bool ExecuteIsSuccess(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return ExecuteIsSuccess(DBConfig.ConString, cmdType, cmdText, commandParameters);
        }
        /// <summary>
        /// Discards the row count and returns true once ExecuteNonQuery returns; any database error
        /// propagates as an exception, so false is never returned.
        /// </summary>
        public static bool ExecuteIsSuccess(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = Provider.CreateCommand();
            using (DbConnection conn = Provider.CreateConnection())
            {
                conn.ConnectionString = connectionString;
                //打开连接
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return true;
            }
        }

        /// <summary>
        /// Opening here lets callers pass a closed connection. Null entries in cmdParms are
        /// skipped, so callers may leave optional parameters as null.
        /// </summary>
        private static void PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = cmdType;
            cmd.CommandTimeout = Timeout;
            if (cmdParms != null)
            {
                foreach (DbParameter parm in cmdParms)
                {
                    if (parm != null)
                        cmd.Parameters.Add(parm);
                }
            }
        }
        //无反馈返回值插入
        public static int ExecuteIsSuccessTo(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return ExecuteIsSuccessTo(DBConfig.ConString, cmdType, cmdText, commandParameters);
        }
        //无反馈返回值插入
        public static int ExecuteIsSuccessTo(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = Provider.CreateCommand();
            try
            {
                using (DbConnection conn = Provider.CreateConnection())
                {
                    conn.ConnectionString = connectionString;
                    //打开连接
                    PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                    // The output parameter is added after the caller's parameters, so cmdText must
                    // assign @id for a value to come back.
                    cmd.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Output, true, 0, 0, string.Empty, System.Data.DataRowVersion.Default, System.DBNull.Value));
                    cmd.ExecuteNonQuery();
                    // If @id is still DBNull, this cast throws, and the catch below turns that
                    // into 0.
                    int val = (int)cmd.Parameters["@id"].Value;
                    cmd.Parameters.Clear();
                    return val;
                }
            }
            catch (Exception)
            {
                // Any failure, from opening the connection to reading @id, returns 0 instead of
                // throwing, so 0 is the failure value.
                return 0;
            }
        }

        //用于需要返回数据表时
        public static DataTable ExecuteTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return ExecuteTable(DBConfig.ConString, cmdType, cmdText, commandParameters);
        }
        //用于需要返回数据表时
        public static DataTable ExecuteTable(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // PrepareCommand opens conn before Fill, so Fill leaves it open and the using block
            // closes it. A select with no match still yields a Result table with zero rows.
            DbCommand cmd = Provider.CreateCommand();
            using (DbConnection conn = Provider.CreateConnection())
            {
                conn.ConnectionString = connectionString;
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                DbDataAdapter da = Provider.CreateDataAdapter();
                da.SelectCommand = cmd;
                DataSet ds = new DataSet();
                // Only the table named Result is returned; extra result sets from a batch are
                // filled as Result1 and onward and then dropped.
                da.Fill(ds, "Result");
                cmd.Parameters.Clear();
                return ds.Tables["Result"];
            }
        }
    }
}
