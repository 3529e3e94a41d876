/*
 * Reads and writes the ziyuan table through DBHelper with parameterized SQL text. Addbaog inserts
 * five columns, Updatekecheng rewrites name and ccontent, and Updategx sets gx, both updates
 * matching on Sid. Getkengcheng maps one row onto a new ziyuan; Getkechenggx, Getkechengbj and
 * Getkechengb return DataTables filtered by gx, by bj, or not at all. Deletekecheng and Getkecheng
 * take a kecheng and act on the kecheng table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using ha;

namespace dal
{
    public class ziyuanService
    {

        #region Insert
        /// <summary>
        /// gx is left out of the insert and is set afterwards by Updategx; each null property is
        /// sent as an empty string.
        /// </summary>
        public static bool Addbaog(ziyuan image)
        {
            string a = "insert into ziyuan (name,ccontent,bj,pic,ke)"
                + "values(@name,@ccontent,@bj,@pic,@ke)";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", image.Name ?? ""),
                new SqlParameter("@ccontent", image.Ncontent ?? ""),
                new SqlParameter("@bj", image.Nbj ?? ""),
                new SqlParameter("@pic", image.Npic ?? ""),
                new SqlParameter("@ke", image.Nke ?? ""));
        }
        #endregion
        #region Update
        /// <summary>
        /// Sid must be set; an id that matches no row still returns true because the row count is
        /// ignored.
        /// </summary>
        public static bool Updatekecheng(ziyuan image)
        {
            string a = "update  ziyuan set name=@name, ccontent=@ccontent where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", image.Name ?? ""),
                new SqlParameter("@ccontent", image.Ncontent ?? ""),
                new SqlParameter("@id", image.Sid));
        }
        /// <summary>
        /// Changes only gx on the row with id Sid; a null Ngx is stored as ''.
        /// </summary>
        public static bool Updategx(ziyuan image)
        {
            string a = "update  ziyuan set gx=@gx where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@gx", image.Ngx ?? ""),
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
        /// Returns a new ziyuan even when nothing matches; bj, gx, ke and Sid are not read from the
        /// row, so they keep their defaults.
        /// </summary>
        public static ziyuan Getkengcheng(string id)
        {
            ziyuan image = new ziyuan();
            try
            {
                string StrSql = "select * from  ziyuan where id=@id";
                DataTable dtSingle = DBHelper.ExecuteTable(CommandType.Text, StrSql, new SqlParameter("@id", id ?? ""));
                if (dtSingle != null)
                    if (dtSingle.Rows.Count > 0)
                    {
                        DataRow dr = dtSingle.Rows[0];
                        // Appending "" turns a DBNull column into an empty string.
                        image.Name = dr["Name"] + "";
                        image.Ncontent = dr["ccontent"] + "";
                        image.Npic = dr["pic"] + "";
                    }
            }
            catch (Exception e)
            {
                // Logged to the console and rethrown, so callers see the database error.
                Console.WriteLine(e.Message);
                throw e;
            }
            return image;
        }
        /// <summary>
        /// Only Ngx is read from the argument; a null Ngx matches rows whose gx is ''.
        /// </summary>
        public static DataTable Getkechenggx(ziyuan image)
        {
            string strcmd = "select * from  ziyuan where gx=@gx";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd, new SqlParameter("@gx", image.Ngx ?? ""));
            return dt;
        }
        /// <summary>
        /// Same pattern as Getkechenggx, filtering on bj with image.Nbj.
        /// </summary>
        public static DataTable Getkechengbj(ziyuan image)
        {
            string strcmd = "select * from  ziyuan where bj=@bj";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd, new SqlParameter("@bj", image.Nbj ?? ""));
            return dt;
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
            // Every ziyuan row, unfiltered.
            string strcmd = "select * from   ziyuan ";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd);
            return dt;
        }
        #endregion
        #region Exist
        #endregion
    }
}
