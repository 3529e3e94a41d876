/*
 * Tests ado1: its md5 hashing, the user id it gives from an ASP.NET session, and its sql and aaaa
 * calls against the database.
 */
using System;
using System.Data.SqlClient;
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
        // md5 is expected to give the digest as 32 lowercase hex digits.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ado.md5("abc"));

        // Outside a web host, Mono reads appSettings from web.config for good once an HttpContext
        // was made, so the session is made in a domain of its own.
        AppDomain web = AppDomain.CreateDomain("web", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            // DoCallBack runs in the other domain, so the id comes back through that domain's data
            // slot rather than a variable.
            web.DoCallBack(UserIdFromSession);
            Assert.Equal("42", web.GetData("yhid"));
        }
        finally
        {
            AppDomain.Unload(web);
        }
    }

    static void UserIdFromSession()
    {
        // The session is attached to HttpContext.Current before ado1 is made, and the test expects
        // yhid to give the session's int usernameid 42 as the string "42".
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
        var session = new HttpSessionStateContainer("s1", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
        SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, session);
        HttpContext.Current.Session["usernameid"] = 42;
        AppDomain.CurrentDomain.SetData("yhid", new ado1().yhid);
    }

    [Fact]
    public void SqlRunsAStatementAndAaaaReadsTheRows()
    {
        var ado = new ado1();
        string name = Guid.NewGuid().ToString("N");
        // sql reports success as true and a failed statement as false rather than throwing.
        Assert.True(ado.sql("insert into xiaoxi (name,ccontent) values('" + name + "','hello')"));
        Assert.False(ado.sql("insert into nosuch (name) values('x')"));
        using (SqlDataReader reader = ado.aaaa("select * from xiaoxi where name='" + name + "'"))
        {
            Assert.True(reader.Read());
            Assert.Equal("hello", reader["ccontent"]);
            Assert.False(reader.Read());
        }
    }
}
