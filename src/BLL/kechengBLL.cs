/*
 * Both methods forward directly: Addbao inserts a baog through baogService, and Getkengcheng loads
 * one kecheng by id through kechengService.
 */
namespace BLL
{
    public class kechengbll
    {

        public static bool Addbao(Model.baog baogao)
        {
            return dal.baogService.Addbaog(baogao);
        }
        public static Model.kecheng Getkengcheng(string id)
        {
            return dal.kechengService.Getkengcheng(id);
        }
    }
}
