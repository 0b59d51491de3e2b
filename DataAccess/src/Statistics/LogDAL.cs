using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using Common;
using Common.Data;
using SystemFramework;

namespace DataAccess.Statistics
{
	/// <summary>
	/// One raw log of a monitored user: the day (from the file name), the bare file name and the
	/// root element of the file.
	/// </summary>
	public class DayLog
	{
		public System.DateTime Day;
		public string FileName;
		public XmlElement Root;
	}

	/// <summary>
	/// Reads the activity logs under ApplicationConfiguration.LogDirectory: one folder per monitored
	/// user, one raw log per day.
	/// </summary>
	public class LogDAL
	{
		static LogDAL()
		{
			StatisticsData.FillIdleApplication();
			StatisticsData.FillApplicationHash();
		}

		#region Reading the logs
		/// <summary>
		/// The raw logs of a user from dtStart to dtEnd (whole days), oldest first; Saturdays and
		/// Sundays only when asked for. An unknown or empty user gives an empty list.
		/// </summary>
		public static ArrayList ReadLogs(string userName, System.DateTime dtStart, System.DateTime dtEnd, bool includeSat, bool includeSun)
		{
			ArrayList logs = new ArrayList();
			foreach (string file in GetLogFiles(userName))
			{
				System.DateTime day = GetLogDay(file);
				if (day < dtStart.Date || day > dtEnd.Date
					|| (day.DayOfWeek == DayOfWeek.Saturday && !includeSat)
					|| (day.DayOfWeek == DayOfWeek.Sunday && !includeSun))
				{
					continue;
				}
				logs.Add(LoadLog(file));
			}
			return logs;
		}

		/// <summary>
		/// One raw log file: its day, its bare name and its root element.
		/// </summary>
		public static DayLog LoadLog(string file)
		{
			DayLog log = new DayLog();
			log.Day = GetLogDay(file);
			log.FileName = Path.GetFileName(file);
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(file);
			log.Root = doc.DocumentElement;
			return log;
		}

		public static ArrayList ReadLogs(string userName, System.DateTime day)
		{
			return ReadLogs(userName, day, day, true, true);
		}

		/// <summary>
		/// The raw log files of a user, sorted by name (so by day); processed logs are left out.
		/// </summary>
		public static string[] GetLogFiles(string userName)
		{
			string dir = GetUserDirectory(userName);
			if (dir == null)
			{
				return new string[0];
			}
			string[] files = Directory.GetFiles(dir, "log_*.xml");
			Array.Sort(files);
			return files;
		}

		/// <summary>
		/// The folder of a user, or null when the user is empty or has no folder.
		/// </summary>
		public static string GetUserDirectory(string userName)
		{
			if (userName == null || userName == string.Empty)
			{
				return null;
			}
			string dir = Path.Combine(ApplicationConfiguration.LogDirectory, userName);
			return Directory.Exists(dir) ? dir : null;
		}

		/// <summary>
		/// The day of a log, from its file name: name_year_month_day.xml.
		/// </summary>
		public static System.DateTime GetLogDay(string fileName)
		{
			string[] brokenDate = Path.GetFileName(fileName).Split('.')[0].Split('_');
			return new System.DateTime(int.Parse(brokenDate[1]), int.Parse(brokenDate[2]), int.Parse(brokenDate[3]));
		}

		public static int GetInt(XmlElement element, string attribute)
		{
			string value = element.GetAttribute(attribute);
			return value == string.Empty ? 0 : int.Parse(value);
		}

		/// <summary>
		/// Minutes of one record (alog, olog or dlog) in its hour: its share of the hour's program
		/// hits times the hour's active minutes.
		/// </summary>
		public static float GetMinutes(XmlElement record)
		{
			XmlElement hour = (XmlElement)record.ParentNode;
			int hourHits = 0;
			foreach (XmlElement app in hour.GetElementsByTagName(Constants.XML_LOG_TAGNAME_APP_LOG))
			{
				hourHits += GetInt(app, Constants.XML_LOG_ATTNAME_HITS);
			}
			if (hourHits == 0)
			{
				return 0;
			}
			return (float)GetInt(record, Constants.XML_LOG_ATTNAME_HITS) * GetInt(hour, Constants.XML_LOG_ATTNAME_ACTIVE_TIME) / hourHits;
		}

		/// <summary>
		/// Working time is workStart to workEnd, both included; 0 and 0 mean no split.
		/// </summary>
		public static bool IsOvertimeHour(int hour, int workStart, int workEnd)
		{
			if (workStart == 0 && workEnd == 0)
			{
				return false;
			}
			return hour < workStart || hour > workEnd;
		}

		/// <summary>
		/// Sums of one log: active (a, idle included), idle, online and overtime minutes.
		/// </summary>
		private static float[] GetDayTotals(DayLog log, int workStart, int workEnd)
		{
			float[] totals = new float[4];
			foreach (XmlElement hour in log.Root.GetElementsByTagName(Constants.XML_LOG_TAGNAME_HOUR))
			{
				int active = GetInt(hour, Constants.XML_LOG_ATTNAME_ACTIVE_TIME);
				int idle = GetInt(hour, Constants.XML_LOG_ATTNAME_IDLE_TIME);
				totals[0] += active;
				totals[1] += idle;
				totals[2] += GetInt(hour, Constants.XML_LOG_ATTNAME_ONLINE_TIME);
				if (IsOvertimeHour(GetInt(hour, Constants.XML_LOG_ATTNAME_HOUR), workStart, workEnd))
				{
					totals[3] += active - idle;
				}
			}
			return totals;
		}

		private static float[] GetTotals(ArrayList logs, int workStart, int workEnd)
		{
			float[] totals = new float[4];
			foreach (DayLog log in logs)
			{
				float[] day = GetDayTotals(log, workStart, workEnd);
				for (int i = 0; i < totals.Length; i++)
				{
					totals[i] += day[i];
				}
			}
			return totals;
		}

		/// <summary>
		/// Minutes per key of the records with the given tag, in all hours or, when overtimeOnly,
		/// in the hours outside the working time. The key of an alog is the display name of its
		/// program (idle programs left out), of an olog its URL, of a dlog its document; srcs gets
		/// the src of each key.
		/// </summary>
		private static Hashtable GetRecordMinutes(ArrayList logs, string tagName, bool overtimeOnly, int workStart, int workEnd, Hashtable srcs)
		{
			Hashtable minutes = new Hashtable();
			foreach (DayLog log in logs)
			{
				foreach (XmlElement record in log.Root.GetElementsByTagName(tagName))
				{
					int hour = GetInt((XmlElement)record.ParentNode, Constants.XML_LOG_ATTNAME_HOUR);
					if (overtimeOnly && (workStart != 0 || workEnd != 0) && !IsOvertimeHour(hour, workStart, workEnd))
					{
						continue;
					}
					string key;
					if (tagName == Constants.XML_LOG_TAGNAME_APP_LOG)
					{
						string app = record.GetAttribute(Constants.XML_LOG_ATTNAME_APP);
						if (StatisticsData.IdleApplications.Contains(app))
						{
							continue;
						}
						key = StatisticsData.GetApplicationName(app);
					}
					else
					{
						key = record.GetAttribute(tagName == Constants.XML_LOG_TAGNAME_ONLINE_LOG ? Constants.XML_LOG_ATTNAME_URL : Constants.XML_LOG_ATTNAME_DOC);
						srcs[key] = record.GetAttribute(Constants.XML_LOG_ATTNAME_SRC);
					}
					minutes[key] = (minutes[key] == null ? 0 : (float)minutes[key]) + GetMinutes(record);
				}
			}
			return minutes;
		}

		/// <summary>
		/// One row per key, with its minutes, its share of the total and its "h:mm"; largest first.
		/// </summary>
		private static StatisticsActivityAppCollection GetActivityAppCollection(ArrayList logs, string tagName, bool overtimeOnly, int workStart, int workEnd)
		{
			Hashtable srcs = new Hashtable();
			Hashtable minutes = GetRecordMinutes(logs, tagName, overtimeOnly, workStart, workEnd, srcs);
			float total = 0;
			foreach (float value in minutes.Values)
			{
				total += value;
			}
			StatisticsActivityAppCollection list = new StatisticsActivityAppCollection();
			foreach (DictionaryEntry entry in minutes)
			{
				StatisticsActivityApp item = new StatisticsActivityApp();
				float value = (float)entry.Value;
				item.Name = entry.Key.ToString();
				item.Value = (float)Math.Round(value);
				item.Percentage = total == 0 ? 0 : (float)Math.Round(value * 100 / total, 2);
				item.Hours = Common.Utils.DateTime.GetChartTimeFromMinutes(value);
				if (srcs.ContainsKey(entry.Key))
				{
					item.Type = GetBrowserType(srcs[entry.Key].ToString());
					item.DocType = GetDocumentType(srcs[entry.Key].ToString());
				}
				list.Add(item);
			}
			list.Sort(StatisticsActivityAppCollection.ActivityAppFields.Value, false);
			return list;
		}

		public static BrowserType GetBrowserType(string src)
		{
			switch (src)
			{
				case Constants.XML_LOG_ATTNAME_OPERA:
				case Constants.XML_LOG_ATTNAME_OPERA2:		return BrowserType.Opera;
				case Constants.XML_LOG_ATTNAME_NETSCAPE:	return BrowserType.Netscape;
				case Constants.XML_LOG_ATTNAME_MOZILLA:		return BrowserType.Mozzila;
				case Constants.XML_LOG_ATTNAME_FIREFOX:		return BrowserType.Firefox;
				case Constants.XML_LOG_ATTNAME_AVANT:		return BrowserType.Avant;
				default:									return BrowserType.IExplorer;
			}
		}

		/// <summary>
		/// The document program of a dlog src: "Microsoft Office Excel" gives Excel, "Microsoft
		/// Visio" Visio, "Corel PHOTO-PAINT" CorelPP; Other when none fits.
		/// </summary>
		public static DocumentType GetDocumentType(string src)
		{
			if (src == Constants.XML_LOG_ATTNAME_CORELPHOTOPAINT)
			{
				return DocumentType.CorelPP;
			}
			string name = src.StartsWith(Constants.XML_LOG_ATTNAME_MSOFFICE) ? src.Substring(Constants.XML_LOG_ATTNAME_MSOFFICE.Length)
				: src.StartsWith(Constants.XML_LOG_ATTNAME_MS) ? src.Substring(Constants.XML_LOG_ATTNAME_MS.Length) : src;
			foreach (string type in Enum.GetNames(typeof(DocumentType)))
			{
				if (string.Compare(type, name.Replace(" ", ""), true) == 0)
				{
					return (DocumentType)Enum.Parse(typeof(DocumentType), type);
				}
			}
			return DocumentType.Other;
		}

		/// <summary>
		/// The permitted users: all of them for "ALL" or "", else the uids joined with "#".
		/// </summary>
		public static StringCollection GetPermittedUsers(string strUserRights)
		{
			StringCollection users = new LogDAL().GetAllUsers();
			if (strUserRights == null || strUserRights == string.Empty || strUserRights == Constants.USER_RIGHTS_ALL)
			{
				return users;
			}
			StringCollection permitted = new StringCollection();
			ArrayList rights = new ArrayList(strUserRights.Split(Constants.STRING_SEPARATOR[0]));
			foreach (string user in users)
			{
				if (rights.Contains(user))
				{
					permitted.Add(user);
				}
			}
			return permitted;
		}

		private static string GetTime(float minutes)
		{
			return Common.Utils.DateTime.GetChartTimeFromMinutes(minutes);
		}

		private static string GetAverage(float minutes, int days)
		{
			return GetTime(days == 0 ? 0 : minutes / days);
		}
		#endregion

		#region Users and periods
		public StringCollection GetAllUsers()
		{
			StringCollection users = new StringCollection();
			if (Directory.Exists(ApplicationConfiguration.LogDirectory))
			{
				string[] dirs = Directory.GetDirectories(ApplicationConfiguration.LogDirectory);
				Array.Sort(dirs);
				foreach (string dir in dirs)
				{
					users.Add(Path.GetFileName(dir));
				}
			}
			return users;
		}

		public ArrayList GetAllUsersData()
		{
			return DataAccess.Surveillance.UserDAL.GetUsersData();
		}

		public StringCollection GetLogDaysForUser(string userName)
		{
			return GetPeriods(new string[] { userName }, 0);
		}

		public StringCollection GetLogWeeksForUser(string userName)
		{
			return GetPeriods(new string[] { userName }, 1);
		}

		public StringCollection GetLogMonthsForUser(string userName)
		{
			return GetPeriods(new string[] { userName }, 2);
		}

		public StringCollection GetLogDaysForApplication()
		{
			return GetPeriods(ToArray(GetAllUsers()), 0);
		}

		public StringCollection GetLogWeeksForApplication()
		{
			return GetPeriods(ToArray(GetAllUsers()), 1);
		}

		public StringCollection GetLogMonthsForApplication()
		{
			return GetPeriods(ToArray(GetAllUsers()), 2);
		}

		private static string[] ToArray(StringCollection users)
		{
			string[] array = new string[users.Count];
			users.CopyTo(array, 0);
			return array;
		}

		/// <summary>
		/// The days (0), weeks (1, by their Monday) or months (2, by their first day) that have a
		/// log of one of the users, newest first.
		/// </summary>
		private static StringCollection GetPeriods(string[] users, int period)
		{
			ArrayList days = new ArrayList();
			foreach (string user in users)
			{
				foreach (string file in GetLogFiles(user))
				{
					System.DateTime day = GetLogDay(file);
					day = period == 0 ? day : period == 1 ? Common.Utils.DateTime.GetFirstDayOfTheWeek(day) : new System.DateTime(day.Year, day.Month, 1);
					if (!days.Contains(day))
					{
						days.Add(day);
					}
				}
			}
			days.Sort();
			days.Reverse();
			StringCollection periods = new StringCollection();
			foreach (System.DateTime day in days)
			{
				periods.Add(Common.Utils.DateTime.GetStringFromDateTime(day));
			}
			return periods;
		}
		#endregion

		#region Processed log
		/// <summary>
		/// Writes "p" + logFileName beside the raw log: the programs of the day with their hits and
		/// the day's totals. An existing processed log newer than the raw log is kept.
		/// </summary>
		public static void GenerateProcessedLog(string directory, string logFileName)
		{
			string rawFile = Path.Combine(directory, logFileName);
			string pFile = Path.Combine(directory, "p" + logFileName);
			if (File.Exists(pFile) && File.GetLastWriteTime(pFile) >= File.GetLastWriteTime(rawFile))
			{
				return;
			}
			DayLog log = LoadLog(rawFile);
			LogData logData = GetLogData(new ArrayList(new DayLog[] { log }));

			XmlDocument doc = new XmlDocument();
			XmlElement root = (XmlElement)doc.AppendChild(doc.ImportNode(log.Root, false));
			XmlElement pLog = (XmlElement)root.AppendChild(doc.CreateElement(Constants.XML_LOG_TAGNAME_PROCESSED_LOG));
			pLog.SetAttribute(Constants.XML_LOG_ATTNAME_START, logData.strStartTime);
			pLog.SetAttribute(Constants.XML_LOG_ATTNAME_END, logData.strEndTime);
			pLog.SetAttribute("totalHits", logData.nTotalHits.ToString());
			pLog.SetAttribute("totalTime", ((int)logData.nTotalTime).ToString());
			for (int i = 0; i < logData.arrApplications.Count; i++)
			{
				XmlElement app = (XmlElement)pLog.AppendChild(doc.CreateElement(Constants.XML_LOG_TAGNAME_APP_LOG));
				app.SetAttribute(Constants.XML_LOG_ATTNAME_NAME, logData.arrApplications[i].ToString());
				app.SetAttribute(Constants.XML_LOG_ATTNAME_VALUE, logData.arrAppHits[i].ToString());
			}
			doc.Save(pFile);
		}

		/// <summary>
		/// The programs of the logs (raw names, idle ones included) with their summed hits, the
		/// total hits, the total active minutes, the first start, the last end and the first file
		/// name. Empty lists for no log.
		/// </summary>
		public static LogData GetLogData(ArrayList logs)
		{
			LogData logData = new LogData(new ArrayList(), new ArrayList(), 0, 0, string.Empty, string.Empty, string.Empty);
			foreach (DayLog log in logs)
			{
				if (logData.strLogFileName == string.Empty)
				{
					logData.strLogFileName = log.FileName;
					logData.strStartTime = log.Root.GetAttribute(Constants.XML_LOG_ATTNAME_START_TIME);
				}
				logData.strEndTime = log.Root.GetAttribute(Constants.XML_LOG_ATTNAME_END_TIME);
				logData.nTotalTime += GetDayTotals(log, 0, 0)[0];
				foreach (XmlElement app in log.Root.GetElementsByTagName(Constants.XML_LOG_TAGNAME_APP_LOG))
				{
					string name = app.GetAttribute(Constants.XML_LOG_ATTNAME_APP);
					int hits = GetInt(app, Constants.XML_LOG_ATTNAME_HITS);
					int index = logData.arrApplications.IndexOf(name);
					if (index < 0)
					{
						logData.arrApplications.Add(name);
						logData.arrAppHits.Add(hits);
					}
					else
					{
						logData.arrAppHits[index] = (int)logData.arrAppHits[index] + hits;
					}
					logData.nTotalHits += hits;
				}
			}
			return logData;
		}
		#endregion

		#region Charts and lists of the statistics pages
		/// <summary>
		/// Average active and idle minutes per logged day in each hour, from the first to the last
		/// hour with activity.
		/// </summary>
		public static ArrayList GetAggLogDataSTD(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			ArrayList logs = ReadLogs(sUserName, dtStart, dtEnd, includeSat, includeSun);
			StatisticsActivitySTDArrayList hours = new StatisticsActivitySTDArrayList();
			int first = -1, last = -1;
			foreach (DayLog log in logs)
			{
				foreach (XmlElement hour in log.Root.GetElementsByTagName(Constants.XML_LOG_TAGNAME_HOUR))
				{
					int h = GetInt(hour, Constants.XML_LOG_ATTNAME_HOUR);
					StatisticsActivitySTD item = (StatisticsActivitySTD)hours[h];
					item.TimeActive += (float)GetInt(hour, Constants.XML_LOG_ATTNAME_ACTIVE_TIME) / logs.Count;
					item.TimeIdle += (float)GetInt(hour, Constants.XML_LOG_ATTNAME_IDLE_TIME) / logs.Count;
					if (item.TimeActive > 0)
					{
						first = first < 0 || h < first ? h : first;
						last = h > last ? h : last;
					}
				}
			}
			return first < 0 ? new ArrayList() : hours.GetRange(first, last - first + 1);
		}

		/// <summary>
		/// Minute sums per weekday, Monday to Sunday, with the number of logged days.
		/// </summary>
		public static ArrayList GetAggLogDataSW(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			StatisticsActivitySWArrayList days = new StatisticsActivitySWArrayList();
			foreach (DayLog log in ReadLogs(sUserName, dtStart, dtEnd, includeSat, includeSun))
			{
				StatisticsActivitySW item = (StatisticsActivitySW)days[StatisticsActivitySW.GetWeekdayIndex(log.Day.DayOfWeek)];
				float[] totals = GetDayTotals(log, workStart, workEnd);
				item.TimeActive += totals[0];
				item.TimeIdle += totals[1];
				item.TimeOver += totals[3];
				item.NDays++;
			}
			return days;
		}

		public static ArrayList GetAggLogDataApp(System.DateTime dtStart, System.DateTime dtEnd, string sUserName)
		{
			return GetAggLogDataApp(dtStart, dtEnd, sUserName, false, false);
		}

		public static ArrayList GetAggLogDataApp(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			return GetActivityAppCollection(ReadLogs(sUserName, dtStart, dtEnd, includeSat, includeSun), Constants.XML_LOG_TAGNAME_APP_LOG, false, 0, 0);
		}

		/// <summary>
		/// The programs used in the hours outside the working time.
		/// </summary>
		public static ArrayList GetAggLogDataApp(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			return GetActivityAppCollection(ReadLogs(sUserName, dtStart, dtEnd, includeSat, includeSun), Constants.XML_LOG_TAGNAME_APP_LOG, true, workStart, workEnd);
		}

		public static ArrayList GetAggLogDataIEActivity(System.DateTime dtStart, System.DateTime dtEnd, string sUserName)
		{
			return GetAggLogDataIEActivity(dtStart, dtEnd, sUserName, false, false, 0, 0);
		}

		public static ArrayList GetAggLogDataIEActivity(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			return GetActivityAppCollection(ReadLogs(sUserName, dtStart, dtEnd, includeSat, includeSun), Constants.XML_LOG_TAGNAME_ONLINE_LOG, true, workStart, workEnd);
		}

		public static ArrayList GetAggLogDataMSActivity(System.DateTime dtStart, System.DateTime dtEnd, string sUserName)
		{
			return GetAggLogDataMSActivity(dtStart, dtEnd, sUserName, false, false, 0, 0);
		}

		public static ArrayList GetAggLogDataMSActivity(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			return GetActivityAppCollection(ReadLogs(sUserName, dtStart, dtEnd, includeSat, includeSun), Constants.XML_LOG_TAGNAME_MSOFFICE_LOG, true, workStart, workEnd);
		}

		/// <summary>
		/// The programs of the range, and in listDays the minutes of each program on each day of
		/// the range (an empty table for a day without a log).
		/// </summary>
		public static ArrayList GetAggLogDataAppPerDay(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, out ArrayList listDays, bool includeSat, bool includeSun)
		{
			ArrayList logs = ReadLogs(sUserName, dtStart, dtEnd, includeSat, includeSun);
			listDays = new ArrayList();
			for (int index = 0; index <= dtEnd.Subtract(dtStart).TotalDays; index++)
			{
				ArrayList dayLogs = new ArrayList();
				foreach (DayLog log in logs)
				{
					if (log.Day == dtStart.AddDays(index).Date)
					{
						dayLogs.Add(log);
					}
				}
				listDays.Add(GetRecordMinutes(dayLogs, Constants.XML_LOG_TAGNAME_APP_LOG, false, 0, 0, null));
			}
			return GetActivityAppCollection(logs, Constants.XML_LOG_TAGNAME_APP_LOG, false, 0, 0);
		}

		public static void GetAggLogAverageData(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, out string sAvActive, out string sAvIdle, out string sAvOnline)
		{
			GetAggLogAverageData(dtStart, dtEnd, sUserName, out sAvActive, out sAvIdle, out sAvOnline, false, false);
		}

		public static void GetAggLogAverageData(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, out string sAvActive, out string sAvIdle, out string sAvOnline, bool includeSat, bool includeSun)
		{
			string sAvOvertime;
			GetAggLogAverageDataOvertime(dtStart, dtEnd, sUserName, out sAvActive, out sAvIdle, out sAvOnline, out sAvOvertime, includeSat, includeSun, 0, 0);
		}

		/// <summary>
		/// Averages per logged day of the active (idle left out), idle, online and overtime minutes.
		/// </summary>
		public static void GetAggLogAverageDataOvertime(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, out string sAvActive, out string sAvIdle, out string sAvOnline, out string sAvOvertime, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			ArrayList logs = ReadLogs(sUserName, dtStart, dtEnd, includeSat, includeSun);
			float[] totals = GetTotals(logs, workStart, workEnd);
			sAvActive = GetAverage(totals[0] - totals[1], logs.Count);
			sAvIdle = GetAverage(totals[1], logs.Count);
			sAvOnline = GetAverage(totals[2], logs.Count);
			sAvOvertime = GetAverage(totals[3], logs.Count);
		}

		public static StatisticsActivityUsersActivityCollection GetUsersActivity(System.DateTime dtStart, System.DateTime dtEnd)
		{
			return GetUsersActivity(dtStart, dtEnd, false, false);
		}

		public static StatisticsActivityUsersActivityCollection GetUsersActivity(System.DateTime dtStart, System.DateTime dtEnd, bool includeSat, bool includeSun)
		{
			return GetUsersActivity(dtStart, dtEnd, includeSat, includeSun, 0, 0, string.Empty);
		}

		/// <summary>
		/// One row per permitted user, with the sums of the range and the averages per logged day.
		/// </summary>
		public static StatisticsActivityUsersActivityCollection GetUsersActivity(System.DateTime dtStart, System.DateTime dtEnd, bool includeSat, bool includeSun, int workStart, int workEnd, string strUserRights)
		{
			StatisticsActivityUsersActivityCollection list = new StatisticsActivityUsersActivityCollection();
			foreach (string user in GetPermittedUsers(strUserRights))
			{
				ArrayList logs = ReadLogs(user, dtStart, dtEnd, includeSat, includeSun);
				float[] totals = GetTotals(logs, workStart, workEnd);
				StatisticsUsersActivity item = new StatisticsUsersActivity();
				item.User = user;
				item.On = GetTime(totals[0]);
				item.Active = GetTime(totals[0] - totals[1]);
				item.Idle = GetTime(totals[1]);
				item.Online = GetTime(totals[2]);
				item.Overtime = GetTime(totals[3]);
				item.ActiveAv = GetAverage(totals[0] - totals[1], logs.Count);
				item.IdleAv = GetAverage(totals[1], logs.Count);
				item.OnlineAv = GetAverage(totals[2], logs.Count);
				item.OvertimeAv = GetAverage(totals[3], logs.Count);
				item.Activity = totals[0] == 0 ? 0 : (float)Math.Round((totals[0] - totals[1]) * 100 / totals[0], 2);
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// For one day, a row per permitted user with a log that day; for a longer range, a row per
		/// logged day of the user.
		/// </summary>
		public static StatisticsAttendanceCollection GetUsersAttendance(System.DateTime dtStart, System.DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd, string strUserRights)
		{
			StatisticsAttendanceCollection list = new StatisticsAttendanceCollection();
			StringCollection users = dtStart.Date == dtEnd.Date ? GetPermittedUsers(strUserRights) : new StringCollection();
			if (dtStart.Date != dtEnd.Date)
			{
				users.Add(sUserName);
			}
			foreach (string user in users)
			{
				foreach (DayLog log in ReadLogs(user, dtStart, dtEnd, includeSat, includeSun))
				{
					float[] totals = GetDayTotals(log, workStart, workEnd);
					StatisticsAttendance item = new StatisticsAttendance();
					item.Name = user;
					item.Date = log.Day;
					item.BeginHour = log.Root.GetAttribute(Constants.XML_LOG_ATTNAME_START_TIME);
					item.EndHour = log.Root.GetAttribute(Constants.XML_LOG_ATTNAME_END_TIME);
					item.TotalWork = GetTime(totals[0] - totals[1]);
					item.Overtime = GetTime(totals[3]);
					list.Add(item);
				}
			}
			return list;
		}
		#endregion
	}
}
