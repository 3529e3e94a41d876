/*
 * Data holder for a ziyuan row whose properties map to name, ccontent, bj, gx, pic and ke in
 * ziyuanService; Sid is the id its updates match on.
 */
namespace Model
{
    /// <summary>
    /// 资源实体
    /// </summary>
    public class ziyuan
    {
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

        private string bj;
        public string Nbj
        {
            set { bj = value; }
            get { return bj; }
        }

        /// <summary>
        /// Addbaog does not insert Ngx; Updategx sets it, and Getkechenggx filters on it.
        /// </summary>
        private string gx;
        public string Ngx
        {
            set { gx = value; }
            get { return gx; }
        }

        private string pic;
        public string Npic
        {
            set { pic = value; }
            get { return pic; }
        }

        private string ke;
        public string Nke
        {
            set { ke = value; }
            get { return ke; }
        }
    }
}
