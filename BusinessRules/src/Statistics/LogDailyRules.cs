/*
 * Turns one user's logged activity for a day into chart XML: the public method filters by chart
 * type, and the private overload reads the day's log data and hands it to LogRules to render.
 */
using DataAccess.Statistics;
using Common.Data;

namespace BusinessRules.Statistics
{
	public class LogDailyRules
	{
		#region GetDailyActivityChartXml(string userName, string dateTime, StatisticsViewType viewType, YAxisValue yValue)
		public static string GetDailyActivityChartXml(string userName, string dateTime, StatisticsViewType viewType, YAxisValue yValue)
		{
			switch (viewType)
			{
				case StatisticsViewType.Column3D:
				case StatisticsViewType.Column2D:
				case StatisticsViewType.Pie3D:
				case StatisticsViewType.Pie2D:
				case StatisticsViewType.Doughnut:
				case StatisticsViewType.Area3D:
				case StatisticsViewType.Area2D:
					return GetDailyActivityChartXml(userName, dateTime, yValue);
			}
			// View types not listed above, such as MSLine, get null instead of XML.
			return null;

		}
		#endregion
		#region GetDailyActivityChartXml(string userName, string dateTime, YAxisValue yValue)
		private static string GetDailyActivityChartXml(string userName, string dateTime, YAxisValue yValue)
		{
			return LogRules.CreateActivityChartXml(LogDailyDAL.GetDailyLogData(userName, dateTime), yValue);
		}
		#endregion
	}
}
