using System.Configuration;
using System.IO;

namespace SystemFramework
{
	/// <summary>
	/// Settings of the application, read from the appSettings of web.config at start. Paths are
	/// taken relative to the application path; an absolute path is kept as it is.
	/// </summary>
	public class ApplicationConfiguration
	{
		public static string PathApp { get; set; }
		public static string LogDirectory { get; set; }
		public static string PathLogFile { get; set; }
		public static string PathRegistryFile { get; set; }
		public static string PathLanguagesFile { get; set; }
		public static string PathApplicationNameFile { get; set; }
		public static string PathAccountsFile { get; set; }
		public static string PathGroupsFile { get; set; }
		public static int StatisticsMinPercentage { get; set; }
		public static string MonitoringServer { get; set; }
		public static int MonitoringServerPort { get; set; }

		public static void OnApplicationStart(string appPath)
		{
			PathApp = appPath;
			LogDirectory = GetPath("LogDirectory");
			PathLogFile = GetPath("LogFile");
			PathRegistryFile = GetPath("RegistryFile");
			PathLanguagesFile = GetPath("LanguagesFile");
			PathApplicationNameFile = GetPath("ApplicationNameFile");
			PathAccountsFile = GetPath("AccountsFile");
			PathGroupsFile = GetPath("GroupsFile");
			StatisticsMinPercentage = int.Parse(ConfigurationManager.AppSettings["StatisticsMinPercentage"]);
			MonitoringServer = ConfigurationManager.AppSettings["MonitoringServer"];
			MonitoringServerPort = int.Parse(ConfigurationManager.AppSettings["MonitoringServerPort"]);
		}

		private static string GetPath(string key)
		{
			return Path.Combine(PathApp, ConfigurationManager.AppSettings[key]);
		}
	}
}
