using Model;

namespace BLL
{
    public class baogg
    {
        public static bool Addbao(baog student)
        {
            return dal.baogService.Addbaog(student);
        }
    }
}
