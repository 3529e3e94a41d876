/*
 * Data holder for a xiaoxi row; xiaoxiService maps Ncontent to ccontent and Nke to ke and uses Sid
 * as the row id.
 */
namespace Model
{
    public class xiaoxi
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

        private string ke;
        public string Nke
        {
            set { ke = value; }
            get { return ke; }
        }
    }
}
