/*
 * Passes a baog straight to baogService.Addbaog and returns its result.
 */
using Model;

namespace BLL
{
    public class baogg
    {
        public static bool Addbao(baog baogao)
        {
            return dal.baogService.Addbaog(baogao);
        }
    }
}
