using System.Collections;
using Common.Data;

namespace DataAccess.Statistics
{
	/// <summary>
	/// The log data of one week, Monday to Sunday; the week is the string of its Monday.
	/// </summary>
	public class LogWeeklyDAL
	{
		private static System.DateTime GetMonday(string strWeek)
		{
			return Common.Utils.DateTime.GetFirstDayOfTheWeek(Common.Utils.DateTime.GetDateTimeFromString(strWeek)).Date;
		}

		public static LogData GetWeeklyLogData(string userName, string strWeek)
		{
			return LogDailyDAL.GetPeriodLogData(userName, GetMonday(strWeek), GetMonday(strWeek).AddDays(6));
		}

		public static StatisticsIEActivityCollection GetWeeklyIELogData(string userName, string strWeek)
		{
			return LogDailyDAL.GetIELogData(LogDAL.ReadLogs(userName, GetMonday(strWeek), GetMonday(strWeek).AddDays(6), true, true));
		}

		/// <summary>
		/// Seven LogData, Monday to Sunday; empty lists for a day without a log.
		/// </summary>
		private static ArrayList GetDays(string userName, string strWeek)
		{
			ArrayList days = new ArrayList();
			for (int i = 0; i < Common.Constants.WEEKDAYS; i++)
			{
				days.Add(LogDAL.GetLogData(LogDAL.ReadLogs(userName, GetMonday(strWeek).AddDays(i))));
			}
			return days;
		}

		/// <summary>
		/// One LogData per logged day of the week.
		/// </summary>
		public static ArrayList GetWeeklyActivityOnDaysProcessedData(string userName, string strWeek)
		{
			ArrayList logged = new ArrayList();
			foreach (LogData logData in GetDays(userName, strWeek))
			{
				if (logData.strLogFileName != string.Empty)
				{
					logged.Add(logData);
				}
			}
			return logged;
		}

		public static LogData GetAggregatedLogData(ArrayList arrLogData)
		{
			return LogDailyDAL.GetAggregatedLogData(arrLogData);
		}

		public static string GetWeeklyActivityOnDaysChartXml(string userName, string strWeek, YAxisValue yValue)
		{
			return LogDailyDAL.CreateOnPeriodsChartXml(GetDays(userName, strWeek), System.Enum.GetNames(typeof(WeekDays)), yValue);
		}
	}
}
