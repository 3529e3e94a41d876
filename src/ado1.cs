/*
 * Page helper that runs raw SQL text against the appSettings Connection string, returns open
 * readers, reads the user id from the session and hashes strings with MD5.
 */
using System.Configuration;

using System.Web;
using System.Web.UI;
using System.Net.Sockets;
using System.Data.Common;
using System.Data.SqlClient;

public class ado1
{
    /// <summary>
    /// 执行sql语句
    /// </summary>
    public bool sql(string squerystring)
    {
        // Open sits outside the try, so a connection failure throws; only errors from
        // ExecuteNonQuery become false.
        SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["Connection"]);
        conn.Open();
        SqlCommand sqlCmd = new SqlCommand(squerystring, conn);
        try
        {
            sqlCmd.ExecuteNonQuery();
            conn.Close();
            return true;
        }
        catch (System.Exception)
        {
            conn.Close();
            return false;
        }
    }
    /// <summary>
    /// 执行sql语句 原来函数
    /// </summary>
    public SqlDataReader aaaa(string squerystring)
    {
        //使用Connection类连接到数据源           
        SqlConnection conn;
        conn = new SqlConnection(ConfigurationManager.AppSettings["Connection"]);
        //建立连接
        SqlCommand sqlCmd = new SqlCommand(squerystring, conn);
        conn.Open();
        //执行SQL语句select，返回一个SQLReader
        SqlDataReader myReader;
        try
        {
            // CloseConnection ties the connection to the reader, so the caller must close or
            // dispose the returned reader to release it.
            myReader = sqlCmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
        }
        catch (System.Exception)
        {
            conn.Close();
            throw;
        }
        return myReader;
    }
    private string fid;
    /// <summary>
    /// 用户ID
    /// </summary>
    public string yhid
    {
        get
        {
            // Requires a current HTTP context with a usernameid session entry; a missing entry
            // makes ToString throw NullReferenceException.
            return System.Web.HttpContext.Current.Session["usernameid"].ToString();
        }
        set
        {
            this.fid = value;
        }
    }
    /// <summary>
    /// 加密方法
    /// </summary>
    public string md5(string str)
    {
        // The framework helper returns uppercase hex, and ToLower turns it into lowercase hex.
        return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").ToLower();
    }

    public void check()
    {
    }

}
