/*
 * Data holder for a kecheng row; the services in dal read Sid as the kecheng id.
 */
namespace Model
{
    /// <summary>
    /// 课程实体
    /// </summary>
    public class kecheng
    {
        #region 数据结构

        //课程ID
        private int sid;
        public int Sid
        {
            set { sid = value; }
            get { return sid; }
        }
        //课程名称
        private string name;
        public string Name
        {
            set { name = value; }
            get { return name; }
        }
        //课程习题
        private string timu;
        public string Ntimu
        {
            set { timu = value; }
            get { return timu; }
        }
        //实验开始时间
        private string ktime;
        /// <summary>
        /// Held as strings; kechengService.Updateshiyan sends Nktime and Njtime to ktime and jtime
        /// unchanged.
        /// </summary>
        public string  Nktime
        {
            set { ktime = value; }
            get { return ktime; }
        }
        //实验结束时间
        private string jtime;
        public string  Njtime
        {
            set { jtime = value; }
            get { return jtime; }
        }
        //课程分类
        private string lei;
        /// <summary>
        /// Addkecheng writes Nlei, but Getkengcheng does not read it back.
        /// </summary>
        public string Nlei
        {
            set { lei = value; }
            get { return lei; }
        }
    }

    #endregion
    

}
