using System.Collections;
using Common.Data;

namespace DataAccess.Statistics
{
	/// <summary>
	/// The log data of one month; the month is the string of its first day. Its weeks are the
	/// days 1-7, 8-14, 15-21, 22-28 and 29 to the end.
	/// </summary>
	public class LogMonthlyDAL
	{
		private static System.DateTime GetFirstDay(string strMonth)
		{
			System.DateTime day = Common.Utils.DateTime.GetDateTimeFromString(strMonth);
			return new System.DateTime(day.Year, day.Month, 1);
		}

		public static LogData GetMonthlyLogData(string userName, string strMonth)
		{
			return LogDailyDAL.GetPeriodLogData(userName, GetFirstDay(strMonth), GetFirstDay(strMonth).AddMonths(1).AddDays(-1));
		}

		public static StatisticsIEActivityCollection GetMonthlyIELogData(string userName, string strMonth)
		{
			return LogDailyDAL.GetIELogData(LogDAL.ReadLogs(userName, GetFirstDay(strMonth), GetFirstDay(strMonth).AddMonths(1).AddDays(-1), true, true));
		}

		/// <summary>
		/// Exactly five LogData, one per week of the month; empty lists for a week without logs.
		/// </summary>
		public static ArrayList GetMonthlyActivityOnWeeksProcessedData(string userName, string strMonth)
		{
			System.DateTime first = GetFirstDay(strMonth);
			ArrayList weeks = new ArrayList();
			for (int i = 0; i < 5; i++)
			{
				System.DateTime end = i == 4 ? first.AddMonths(1).AddDays(-1) : first.AddDays(7 * i + 6);
				weeks.Add(LogDAL.GetLogData(LogDAL.ReadLogs(userName, first.AddDays(7 * i), end, true, true)));
			}
			return weeks;
		}

		public static LogData GetAggregatedLogData(ArrayList arrLogData)
		{
			return LogDailyDAL.GetAggregatedLogData(arrLogData);
		}

		public static string GetMonthlyActivityOnWeeksChartXml(string userName, string strMonth, YAxisValue yValue)
		{
			return LogDailyDAL.CreateOnPeriodsChartXml(GetMonthlyActivityOnWeeksProcessedData(userName, strMonth),
				new string[] { "Week 1", "Week 2", "Week 3", "Week 4", "Week 5" }, yValue);
		}
	}
}
