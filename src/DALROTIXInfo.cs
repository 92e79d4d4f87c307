using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace DALROTIX
{
    /// <summary>
    /// The application's name, version, help file and licence holder, and the global logger.
    /// </summary>
    public class DALROTIXInfo
    {
        public static DALROTIXInfo CurrentInfo { get; set; }
        public static DALROTIXLogger CurrentLogger { get; set; }

        public DALROTIXInfo(string helpFile)
        {
            HelpFile = helpFile;
            ApplicationName = Assembly.GetEntryAssembly() == null ? "TalvoRo" : Assembly.GetEntryAssembly().GetName().Name;
        }

        public string HelpFile { get; private set; }
        public string ApplicationName { get; private set; }
        public string Version { get; private set; }
        public string Copyright { get; private set; }
        public string LicenseUser { get; private set; }
        public string LicenseOrganization { get; private set; }
        public string LicenseSerialNumber { get; private set; }

        public void ApplicationSetup(string copyright)
        {
            Copyright = copyright;
            Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public void LicenseSetup(string user, string organization, string serialNumber)
        {
            LicenseUser = user;
            LicenseOrganization = organization;
            LicenseSerialNumber = serialNumber;
        }

        /// <summary>
        /// The folder that setting <paramref name="key"/> names, from the environment first, then
        /// the program's config file; relative names are taken from the program's folder.
        /// </summary>
        internal static string Folder(string key, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(key);
            if (string.IsNullOrEmpty(value)) value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value)) value = fallback;
            return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value)).FullName;
        }

        /// <summary>The COMMON folder that holds the parameters, the TalvoRo database and the log.</summary>
        internal static string CommonFolder
        {
            get { return Folder("TALVORO_COMMON", "Common"); }
        }
    }

    /// <summary>
    /// Writes the application log, TalvoRo.log in the COMMON folder.
    /// </summary>
    public class DALROTIXLogger
    {
        public void logCritical(string message) { write("CRITICAL", message); }
        public void logError(string message) { write("ERROR", message); }
        public void logInfo(string message) { write("INFO", message); }

        private void write(string level, string message)
        {
            File.AppendAllText(Path.Combine(DALROTIXInfo.CommonFolder, "TalvoRo.log"),
                string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, level, message, Environment.NewLine));
        }
    }
}
