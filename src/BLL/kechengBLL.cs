namespace BLL
{
    public class kechengbll
    {

        public static bool Addbao(Model.baog student)
        {
            return dal.baogService.Addbaog(student);
        }
        public static Model.kecheng Getkengcheng(string id)
        {
            return dal.kechengService.Getkengcheng(id);
        }
    }
}
