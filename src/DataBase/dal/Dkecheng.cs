/*
 * Reads and writes the kecheng table through DBHelper with parameterized SQL. Addkecheng stores
 * name and lei, Updatekecheng renames a row, and Updateshiyan sets ktime, jtime and timu, both
 * updates matching on Sid. Getkengcheng maps one row onto a new kecheng, while Getkecheng and
 * Getkechengb return DataTables. Write methods return true once the statement runs and let
 * database errors propagate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using ha;

namespace dal
{
    public class kechengService
    {

        #region Insert
        /// <summary>
        /// A null Name or Nlei is stored as an empty string rather than NULL.
        /// </summary>
        public static bool Addkecheng(kecheng image)
        {
            string a = "insert into kecheng (name,lei)"
                + "values(@name,@lei)";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", image.Name ?? ""),
                new SqlParameter("@lei", image.Nlei ?? ""));
        }
        #endregion
        #region Update
        public static bool Updatekecheng(kecheng image)
        {
            string a = "update kecheng set name=@name where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", image.Name ?? ""),
                new SqlParameter("@id", image.Sid));
        }
        /// <summary>
        /// The two times are sent as string parameters exactly as held in Nktime and Njtime; any
        /// null among the three values is sent as ''.
        /// </summary>
        public static bool Updateshiyan(kecheng image)
        {
            string a = "update kecheng set ktime=@ktime,jtime=@jtime, timu=@timu where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@ktime", image.Nktime ?? ""),
                new SqlParameter("@jtime", image.Njtime ?? ""),
                new SqlParameter("@timu", image.Ntimu ?? ""),
                new SqlParameter("@id", image.Sid));
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes by Sid; the row count is ignored, so an unknown id still returns true.
        /// </summary>
        public static bool Deletekecheng(kecheng image)
        {
            string a = "delete from  kecheng where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a, new SqlParameter("@id", image.Sid));
        }
        #endregion
        #region select
        /// <summary>
        /// Returns a new kecheng filled from the first matching row, or an unfilled one when none
        /// matches; Sid and lei are not copied, so Sid stays 0.
        /// </summary>
        public static kecheng Getkengcheng(string id)
        {
            kecheng image = new kecheng();
            try
            {
                string StrSql = "select * from  kecheng where id=@id";
                DataTable dtSingle = DBHelper.ExecuteTable(CommandType.Text, StrSql, new SqlParameter("@id", id ?? ""));
                if (dtSingle != null)
                    if (dtSingle.Rows.Count > 0)
                    {
                        DataRow dr = dtSingle.Rows[0];
                        // Concatenating with "" maps a DBNull column to an empty string.
                        image.Name = dr["Name"] + "";
                        image.Ntimu = dr["timu"] + "";
                        image.Nktime = dr["ktime"] + "";
                        image.Njtime = dr["jtime"] + "";
                    }
            }
            catch (Exception e)
            {
                // Logged to the console, then rethrown to the caller.
                Console.WriteLine(e.Message);
                throw e;
            }
            return image;
        }
        /// <summary>
        /// Rows for image.Sid; an empty table when no row has that id.
        /// </summary>
        public static DataTable Getkecheng(kecheng image)
        {
            string strcmd = "select * from  kecheng where id=@id";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd, new SqlParameter("@id", image.Sid));
            return dt;
        }
        public static DataTable Getkechengb()
        {
            // Every kecheng row, unfiltered.
            string strcmd = "select * from  kecheng ";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd);
            return dt;
        }
        #endregion
        #region Exist
        #endregion
    }
}
