/*
 * Inserts student rows and lists the students whose FInsertBy equals a given value, both through
 * DBHelper with parameterized SQL.
 */
using System.Data;
using System.Data.SqlClient;
using Model;
using ha;


namespace dal
{
    public class StuService
    {
        #region Insert
        /// <summary>
        /// The FInsertBy column is filled from ztInsertBy, not InsertBy; each null property is
        /// stored as an empty string, and true is returned once the insert runs.
        /// </summary>
        public static bool AddStu(Student student)
        {
            string a = "insert into student (name,pwd,zname,FInsertBy)"
                + "values(@name,@pwd,@zname,@insertBy)";
            //做返回值且避免为0状态
            return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                new SqlParameter("@name", student.Name ?? ""),
                new SqlParameter("@pwd", student.Pwd ?? ""),
                new SqlParameter("@zname", student.Zname ?? ""),
                new SqlParameter("@insertBy", student.ztInsertBy ?? ""));
        }
        #endregion

        #region Delete

        #endregion

        #region Update

        #endregion

        #region select
        /// <summary>
        /// A null tid is sent as '', so it matches rows whose FInsertBy is an empty string.
        /// </summary>
        public static DataTable Getstu(string tid)
        {
            string strcmd = "select * from  Student where FInsertBy=@tid";
            DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd, new SqlParameter("@tid", tid ?? ""));
            return dt;
        }
        #endregion

        #region Exist

        #endregion
    }
}
