/*
 * Writes one XML log per user and day in a new temporary directory and points the process-wide
 * configuration at it, so the data layer of the test process reads these logs. The static
 * constructor does this once, before the first use of any member; WriteAll and Write are also used
 * by WebSite to fill the site's own log directory with the same data.
 */
using System;
using System.IO;
using SystemFramework;

namespace Tests
{
	/// <summary>
	/// Activity logs written by the tests (../shared/LOGFORMAT.md) in a temporary LogDirectory that
	/// the data layer of this process reads. Week of Monday 2 November 2026; working hours 9-17.
	/// alice(PC1): Mon 8, 9 and 18 (overtime); Tue 17 (the last working hour); Sat 10; Mon 30 November.
	/// bob(PC2): Mon 10. carol(PC3): one log in October only.
	/// </summary>
	public static class TestLogs
	{
		public static readonly DateTime Monday = new DateTime(2026, 11, 2);
		/// <summary>
		/// A new GUID per run keeps runs from reading each other's logs.
		/// </summary>
		public static readonly string Directory = Path.Combine(Path.GetTempPath(), "ralvelia-logs-" + Guid.NewGuid().ToString("N"));

		static TestLogs()
		{
			// Directory is qualified here because the field named Directory hides the System.IO
			// type inside this class.
			System.IO.Directory.CreateDirectory(Directory);
			string apps = Path.Combine(Directory, "applications.xml");
			File.WriteAllText(apps, "<applications><app exe='Microsoft Office Word' name='Microsoft Word'/><app exe='Microsoft Office Excel' name='Microsoft Excel'/></applications>");
			// LogDirectory is set before WriteAll so that the logs land where the data layer will
			// read them.
			ApplicationConfiguration.LogDirectory = Path.Combine(Directory, "Logs");
			ApplicationConfiguration.PathApplicationNameFile = apps;
			ApplicationConfiguration.StatisticsMinPercentage = 3;
			WriteAll(ApplicationConfiguration.LogDirectory);
		}

		public static void WriteAll(string logDirectory)
		{
			Write(logDirectory, "alice(PC1)", Monday, "08:00", "18:30",
				"<h h='8' a='60' i='0' o='30'><alog app='Microsoft Office Word' hits='40'/><alog app='Internet Explorer' hits='20'/>" +
				"<olog src='Internet Explorer' url='www.example.com/a.html' hits='20'/><dlog src='Microsoft Office Word' doc='C:\\offer.doc' hits='40'/></h>" +
				"<h h='9' a='60' i='30' o='0'><alog app='Microsoft Office Word' hits='30'/><alog app='idle' hits='30'/>" +
				"<dlog src='Microsoft Office Word' doc='C:\\offer.doc' hits='30'/></h>" +
				"<h h='18' a='30' i='0' o='30'><alog app='Internet Explorer' hits='30'/><olog src='Firefox' url='http://news.example.org/x' hits='30'/></h>");
			Write(logDirectory, "alice(PC1)", Monday.AddDays(1), "17:00", "17:59",
				"<h h='17' a='60' i='30' o='0'><alog app='Microsoft Office Excel' hits='30'/><alog app='logon.scr' hits='30'/>" +
				"<dlog src='Microsoft Office Excel' doc='C:\\sheet.xls' hits='30'/></h>");
			Write(logDirectory, "alice(PC1)", Monday.AddDays(5), "10:00", "10:40", "<h h='10' a='40' i='0' o='0'><alog app='Notepad' hits='40'/></h>");
			Write(logDirectory, "alice(PC1)", new DateTime(2026, 11, 30), "10:00", "10:59", "<h h='10' a='60' i='0' o='0'><alog app='Notepad' hits='60'/></h>");
			Write(logDirectory, "bob(PC2)", Monday, "10:00", "10:59", "<h h='10' a='60' i='30' o='0'><alog app='Microsoft Office Word' hits='30'/><alog app='idle' hits='30'/></h>");
			Write(logDirectory, "carol(PC3)", new DateTime(2026, 10, 1), "10:00", "10:10", "<h h='10' a='10' i='0' o='0'><alog app='Notepad' hits='10'/></h>");
		}

		public static void Write(string logDirectory, string user, DateTime day, string start, string end, string hours)
		{
			string dir = Path.Combine(logDirectory, user);
			System.IO.Directory.CreateDirectory(dir);
			// The file name pads month and day to two digits, so day 2 of month 11 gives "_11_02";
			// the hlog root carries the day and the start and end times.
			File.WriteAllText(Path.Combine(dir, string.Format("log_{0}_{1:00}_{2:00}.xml", day.Year, day.Month, day.Day)),
				string.Format("<hlog tod='{0:yyyy-MM-dd}' st='{1}' et='{2}'>{3}</hlog>", day, start, end, hours));
		}

		public static DateTime Friday
		{
			get { return Monday.AddDays(4); }
		}

		public static DateTime Sunday
		{
			get { return Monday.AddDays(6); }
		}
	}
}
