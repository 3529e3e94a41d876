/*
 * Data holder whose properties map to baogao columns in baogService: Ncontent to ccontent, and
 * Npy, Npic, Ntj, Nbj and Ngx to py, pic, tj, bj and gx.
 */
namespace Model
{
    /// <summary>
    /// 报告实体
    /// </summary>
    public class baog
    {
        /// <summary>
        /// Sid is the row id used by every update in baogService; it stays 0 unless the caller sets
        /// it, because Getkengcheng does not fill it.
        /// </summary>
        private int sid;
        public int Sid
        {
            set { sid = value; }
            get { return sid; }
        }

        private string name;
        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        private string content;
        public string Ncontent
        {
            set { content = value; }
            get { return content; }
        }

        private string py;
        public string Npy
        {
            set { py = value; }
            get { return py; }
        }

        private string pic;
        public string Npic
        {
            set { pic = value; }
            get { return pic; }
        }

        private string tj;
        public string Ntj
        {
            set { tj = value; }
            get { return tj; }
        }

        private string bj;
        public string Nbj
        {
            set { bj = value; }
            get { return bj; }
        }

        private string gx;
        public string Ngx
        {
            set { gx = value; }
            get { return gx; }
        }
    }
}
