/*
 * Data holder for a yuyue row; yuyueService.Addbaog inserts Name, Ncontent and Nbj, while the
 * update and read methods there use baog instead.
 */
namespace Model
{
    public class yuyue
    {
        #region 数据结构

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
    }

    #endregion
}
