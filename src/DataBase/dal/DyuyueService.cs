/*
 * Reads and writes the yuyue table through DBHelper with parameterized SQL. Addbaog inserts name,
 * ccontent and bj from a yuyue, while Updatekecheng and Getkengcheng work with a baog, using its
 * Name, Ncontent and Sid. Getkechengb lists the whole yuyue table. Deletekecheng and Getkecheng
 * take a kecheng and act on the kecheng table by its Sid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using ha;

namespace dal
{
    public class yuyueService
    {

        #region Insert
        /// <summary>
        /// Each null property is stored as an empty string; the method returns true once the insert
        /// runs.
        /// </summary>
        public static bool Addbaog(yuyue image)
        {
            string a = "insert into yuyue (name,ccontent,bj)"
                + "values(@name,@ccontent,@bj)";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", image.Name ?? ""),
                new SqlParameter("@ccontent", image.Ncontent ?? ""),
                new SqlParameter("@bj", image.Nbj ?? ""));
        }
        #endregion
        #region Update
        /// <summary>
        /// Takes a baog and uses its Sid as the yuyue id; an id that matches no row still returns
        /// true.
        /// </summary>
        public static bool Updatekecheng(baog image)
        {
            string a = "update  yuyue set name=@name, ccontent=@ccontent where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", image.Name ?? ""),
                new SqlParameter("@ccontent", image.Ncontent ?? ""),
                new SqlParameter("@id", image.Sid));
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes the kecheng row whose id equals image.Sid.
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
        /// Loads the first yuyue row with the given id into a new baog; when none matches, the baog
        /// keeps its defaults. Only Name and Ncontent are filled, and bj is not read back.
        /// </summary>
        public static baog Getkengcheng(string id)
        {
            baog image = new baog();
            try
            {
                string StrSql = "select * from  yuyue where id=@id";
                DataTable dtSingle = DBHelper.ExecuteTable(CommandType.Text, StrSql, new SqlParameter("@id", id ?? ""));
                if (dtSingle != null)
                    if (dtSingle.Rows.Count > 0)
                    {
                        DataRow dr = dtSingle.Rows[0];
                        // Appending "" turns a DBNull column into an empty string.
                        image.Name = dr["Name"] + "";
                        image.Ncontent = dr["ccontent"] + "";
                    }
            }
            catch (Exception e)
            {
                // Logged to the console, then rethrown.
                Console.WriteLine(e.Message);
                throw e;
            }
            return image;
        }
        /// <summary>
        /// kecheng rows whose id equals image.Sid.
        /// </summary>
        public static DataTable Getkecheng(kecheng image)
        {
            string strcmd = "select * from  kecheng where id=@id";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd, new SqlParameter("@id", image.Sid));
            return dt;
        }
        public static DataTable Getkechengb()
        {
            // Every yuyue row, unfiltered.
            string strcmd = "select * from   yuyue ";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd);
            return dt;
        }
        #endregion
        #region Exist
        #endregion
    }
}
