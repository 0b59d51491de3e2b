/*
 * Builds chart XML that compares two users' log data over one period. The view-type overload
 * forwards to the period overload only for column view types. The period overload parses the
 * comparison type and loads each user's LogData from the daily, weekly or monthly data layer. It
 * then hands both users' data to the comparison chart builder. If loading the second user fails,
 * that user's application list is replaced with an empty one.
 */
using System.Collections;
using Common.Data;
using DataAccess.Statistics;

namespace BusinessRules.Statistics
{
	public class LogCustomRules
	{
		#region GetCustomUserComparisonChartXml(string userName1, string userName2, string comparisonType, string strDWM, StatisticsViewType viewType, YAxisValue yValue)
		
		/// <summary>
		/// Returns null for any view type other than CustomUserComparison.
		/// </summary>
		public static string GetCustomUserComparisonChartXml(string userName1, string userName2, string comparisonType, string strDWM, StatisticsViewType viewType, YAxisValue yValue)
		{
			// Only MSColumn and MSColumn2D reach the chart builder; every other view type falls
			// through to return null.
			switch (viewType)
			{
				case StatisticsViewType.MSColumn:
				case StatisticsViewType.MSColumn2D:					
					return GetCustomUserComparisonChartXml(userName1, userName2, comparisonType, strDWM, yValue);
			}
			return null;
		}

		#endregion

		#region GetCustomUserComparisonChartXml(string userName1, string userName2, string comparisonType, string strDWM, YAxisValue yValue)
		
		public static string GetCustomUserComparisonChartXml(string userName1, string userName2, string comparisonType, string strDWM, YAxisValue yValue)
		{
			// The comparison type is parsed once here, and the switch below chooses the data
			// source from the resulting period.
			StatisticsType comparisonStatType = StatisticsData.GetStatisticsTypeFromString(comparisonType);			
            LogData logData1 = new LogData();
			LogData logData2 = new LogData();
			// An unrecognised comparison type leaves both LogData objects freshly constructed and
			// passes them on unchanged.
			switch (comparisonStatType)
			{
				case StatisticsType.Daily:
					// Only the second user's fetch is guarded; a failure loading the first user
					// propagates to the caller.
					logData1 = LogDailyDAL.GetDailyLogData(userName1, strDWM);					
					try 
					{
						logData2 = LogDailyDAL.GetDailyLogData(userName2, strDWM);
					}
					catch 
					{
						// logData2 is still the object constructed above, so only its application
						// list is set, and its other fields keep their constructed values.
						logData2.arrApplications = new ArrayList();
					}
					break;
				case StatisticsType.Weekly:
					logData1 = LogWeeklyDAL.GetWeeklyLogData(userName1, strDWM);
					try 
					{
						logData2 = LogWeeklyDAL.GetWeeklyLogData(userName2, strDWM);
					}
					catch 
					{
						logData2.arrApplications = new ArrayList();
					}
					break;
				case StatisticsType.Monthly:
					logData1 = LogMonthlyDAL.GetMonthlyLogData(userName1, strDWM);
					try 
					{
						logData2 = LogMonthlyDAL.GetMonthlyLogData(userName2, strDWM);
					}
					catch 
					{
						logData2.arrApplications = new ArrayList();
					}
					break;
			}
			return LogCustomDAL.CreateCustomUserComparisonChartXml(userName1, logData1, userName2, logData2, yValue);			
		}

		#endregion
	}
}
