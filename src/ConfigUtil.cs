using System.Configuration;

namespace Selneza.Asp.BL.Base.Util
{
    public static class ConfigUtil
    {
        /// <summary>
        /// The connection string named DB in the application's configuration.
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["DB"].ConnectionString; }
        }
    }
}
