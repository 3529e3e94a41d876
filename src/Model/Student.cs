/*
 * Plain data holder for a student row: each property reads and writes its own backing field with
 * no checks.
 */
namespace Model
{
    /// <summary>
    /// 学生实体
    /// </summary>
    public class Student
    {
        #region 数据结构

        //学生编号
        private int sid;
        /// <summary>
        /// Sid and Cid stay 0 until set.
        /// </summary>
        public int Sid
        {
            set { sid = value; }
            get { return sid; }
        }

        private int cid;
        public int Cid
        {
            set { cid = value; }
            get { return cid; }
        }


        private string name;
        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        /// <summary>
        /// StuService.AddStu stores Pwd exactly as it is held here.
        /// </summary>
        private string pwd;
        public string Pwd
        {
            set { pwd = value; }
            get { return pwd; }
        }
        private string zname;
        public string Zname
        {
            set { zname = value; }
            get { return zname; }
        }

        private string insertBy;
        public string InsertBy
        {
            set { insertBy = value; }
            get { return insertBy; }
        }

        /// <summary>
        /// ztInsertBy is separate from InsertBy; StuService.AddStu writes ztInsertBy into the
        /// FInsertBy column.
        /// </summary>
        private string ztinsertBy;
        public string ztInsertBy
        {
            set { ztinsertBy = value; }
            get { return ztinsertBy; }
        }
        #endregion
    }
}
