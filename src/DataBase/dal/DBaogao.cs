/*
 * Reads and writes the baogao table through DBHelper using parameterized SQL text. Writes go
 * through ExecuteIsSuccess, which returns true once the statement runs, even when no row matched,
 * and lets database errors propagate as exceptions. Reads either map the first matching row onto a
 * new baog or hand back the DataTable from ExecuteTable. Null string properties are sent as empty
 * strings, so the columns receive '' rather than NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using ha;

namespace dal
{
    public class baogService
    {

        #region Insert
        /// <summary>
        /// Inserts name, ccontent, pic and bj only; tj, py and gx are left out of the insert and
        /// are written by the single-column updates below.
        /// </summary>
        public static bool Addbaog(Model.baog image)
        {
            string a = "insert into baogao (name,ccontent,pic,bj)"
                + "values(@name,@ccontent,@pic,@bj)";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", image.Name ?? ""),
                new SqlParameter("@ccontent", image.Ncontent ?? ""),
                new SqlParameter("@pic", image.Npic ?? ""),
                new SqlParameter("@bj", image.Nbj ?? ""));
        }
        #endregion
        #region Update
        /// <summary>
        /// Rewrites name and ccontent on the row whose id equals Sid; Sid is 0 on a fresh baog, so
        /// the caller must set it before calling.
        /// </summary>
        public static bool Updatekecheng(Model.baog image)
        {
            string a = "update  baogao set name=@name, ccontent=@ccontent where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", image.Name ?? ""),
                new SqlParameter("@ccontent", image.Ncontent ?? ""),
                new SqlParameter("@id", image.Sid));
        }
        /// <summary>
        /// This and the next two methods each change one column on the row with id Sid; a null
        /// property is stored as '' rather than NULL.
        /// </summary>
        public static bool Updatetj(Model.baog image)
        {
            string a = "update  baogao set tj=@tj where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@tj", image.Ntj ?? ""),
                new SqlParameter("@id", image.Sid));
        }
        public static bool Updatepy(Model.baog image)
        {
            string a = "update  baogao set py=@py where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@py", image.Npy ?? ""),
                new SqlParameter("@id", image.Sid));
        }
        public static bool Updategx(Model.baog image)
        {
            string a = "update  baogao set gx=@gx where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@gx", image.Ngx ?? ""),
                new SqlParameter("@id", image.Sid));
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes the kecheng row whose id equals image.Sid and returns true even when no row had
        /// that id.
        /// </summary>
        public static bool Deletekecheng(Model.kecheng image)
        {
            string a = "delete from  kecheng where id=@id";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a, new SqlParameter("@id", image.Sid));
        }
        #endregion
        #region select
        /// <summary>
        /// Returns a new baog filled from the first row with the given id; when nothing matches,
        /// the object keeps its defaults (null strings, Sid 0) instead of being null. Sid, tj, bj
        /// and gx are not copied from the row. A null id is sent as an empty string.
        /// </summary>
        public static baog Getkengcheng(string id)
        {
            baog image = new baog();
            try
            {
                string StrSql = "select * from  baogao where id=@id";
                DataTable dtSingle = DBHelper.ExecuteTable(CommandType.Text, StrSql, new SqlParameter("@id", id ?? ""));
                // A select that matches nothing still produces a table with zero rows, so the
                // row-count test is what detects a missing record.
                if (dtSingle != null)
                    if (dtSingle.Rows.Count > 0)
                    {
                        DataRow dr = dtSingle.Rows[0];
                        // Appending "" turns a DBNull column into an empty string, so a NULL py
                        // comes back as "" on the model.
                        image.Name = dr["Name"] + "";
                        image.Ncontent = dr["ccontent"] + "";
                        image.Npy = dr["py"] + "";
                        image.Npic = dr["pic"] + "";
                    }
            }
            catch (Exception e)
            {
                // The message goes to the console and the exception is thrown on, so the caller
                // never receives a partly filled object.
                Console.WriteLine(e.Message);
                throw e;
            }
            return image;
        }
        /// <summary>
        /// Returns every baogao row whose gx equals image.Ngx; only Ngx is read from the argument,
        /// and null matches rows whose gx is ''.
        /// </summary>
        public static DataTable Getkechenggx(baog image)
        {
            string strcmd = "select * from  baogao where gx=@gx";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd, new SqlParameter("@gx", image.Ngx ?? ""));
            return dt;
        }
        /// <summary>
        /// Same pattern as Getkechenggx, filtering on bj with image.Nbj.
        /// </summary>
        public static DataTable Getkechengbj(baog image)
        {
            string strcmd = "select * from  baogao where bj=@bj";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd, new SqlParameter("@bj", image.Nbj ?? ""));
            return dt;
        }
        /// <summary>
        /// Returns the kecheng rows whose id equals image.Sid as a table, empty when none match.
        /// </summary>
        public static DataTable Getkecheng(kecheng image)
        {
            string strcmd = "select * from  kecheng where id=@id";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd, new SqlParameter("@id", image.Sid));
            return dt;
        }
        /// <summary>
        /// Returns the whole baogao table with no filter.
        /// </summary>
        public static DataTable Getkechengb()
        {
            string strcmd = "select * from   baogao ";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd);
            return dt;
        }
        #endregion
        #region Exist
        #endregion
    }
}
