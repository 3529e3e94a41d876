using System.IO;
using System.Web;
using System.Web.SessionState;
using Xunit;

public class Ado1Tests
{
    [Fact]
    public void Md5AndUserIdFromSession()
    {
        var ado = new ado1();
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ado.md5("abc"));

        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
        var session = new HttpSessionStateContainer("s1", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
        SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, session);
        HttpContext.Current.Session["usernameid"] = 42;
        Assert.Equal("42", ado.yhid);
    }
}
