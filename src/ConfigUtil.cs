using System.Configuration;

namespace Selneza.Asp.BL.Base.Util
{
    /// <summary>
    /// Reads the application's configuration.
    /// </summary>
    public static class ConfigUtil
    {
        /// <summary>
        /// The connection string named DB.
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["DB"].ConnectionString; }
        }
    }
}
