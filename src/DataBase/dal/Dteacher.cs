/*
 * Inserts teacher rows, lists all teachers, and lists students by FInsertBy, each through DBHelper
 * with parameterized SQL.
 */
using System.Data;
using System.Data.SqlClient;
using Model;
using ha;

namespace dal
{
        public class teaService
        {
            #region Insert
            /// <summary>
            /// Writes only Name and Pwd from the teacher into the teacher table, storing Pwd
            /// exactly as given; nulls become empty strings.
            /// </summary>
            public static bool AddStu(teacher tea)
            {
                string a = "insert into teacher (name,pwd)"
                    + "values(@name,@pwd)";
                //做返回值且避免为0状态
                return DBHelper.ExecuteIsSuccess(CommandType.Text, a,
                    new SqlParameter("@name", tea.Name ?? ""),
                    new SqlParameter("@pwd", tea.Pwd ?? ""));
            }
            #endregion

            #region Delete

            #endregion

            #region Update

            #endregion

            #region select
            /// <summary>
            /// Returns every teacher row, unfiltered.
            /// </summary>
            public static DataTable Gettea()
            {
                string strcmd = "select * from  teacher";
                DataTable dt = DBHelper.ExecuteTable(CommandType.Text, strcmd);
                return dt;
            }
            /// <summary>
            /// Runs the same query as StuService.Getstu: students whose FInsertBy equals tid, with
            /// a null tid sent as ''.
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
