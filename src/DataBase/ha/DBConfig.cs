/*
 * Static fields read appSettings once; TableNamePrefix copies dataRe, so dataRe must stay declared
 * above it.
 */
using System.Configuration;
namespace ha
{
    public class DBConfig
    {
        public static readonly string ConString = ConfigurationSettings.AppSettings["Connection"];

        public static string dataRe = System.Configuration.ConfigurationSettings.AppSettings["dataRe"];

        public static readonly string TableNamePrefix = DBConfig.dataRe;
    }
}
