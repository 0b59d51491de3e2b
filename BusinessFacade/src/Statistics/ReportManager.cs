using System;
using BusinessRules.Statistics;
using Common.Data;

namespace BusinessFacade.Statistics
{
	/// <summary>
	/// Summary description for ReportManager.
	/// </summary>
	public class ReportManager
	{
		public ReportManager()
		{
		}

		/// <summary>
		/// Only daily, weekly and monthly activity map to a StatisticsType; any other chart type
		/// returns null without parsing viewType or yValue.
		/// </summary>
		public static StatisticsActivityReportCollection GetActivityReportData(string userName, string dateTime, string statisicsType, string viewType, string yValue)
		{
			switch (StatisticsData.GetChartTypeFromString(statisicsType))
			{
				case StatisticsChartType.DailyActivityChart:
					return ReportRules.GetActivityReportData(userName, dateTime, StatisticsType.Daily, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				case StatisticsChartType.WeeklyActivityChartAggregate:
					return ReportRules.GetActivityReportData(userName, dateTime, StatisticsType.Weekly, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				case StatisticsChartType.MontlyActivityChartAggregate:
					return ReportRules.GetActivityReportData(userName, dateTime, StatisticsType.Monthly, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				default:
					return null;
			}
		}

		/// <summary>
		/// Handles only the weekly on-days chart types. Both cases pass
		/// StatisticsType.Weekly, and idle time is told apart by which ReportRules method
		/// is called.
		/// </summary>
		public static StatisticsActivityOnDaysReportCollection GetActivityOnDaysReportData(string userName, string dateTime, string statisicsType, string viewType, string yValue)
		{
			switch (StatisticsData.GetChartTypeFromString(statisicsType))
			{
				case StatisticsChartType.WeeklyIdleTimeChart:
					return ReportRules.GetIdleTimeOnDaysReportData(userName, dateTime, StatisticsType.Weekly, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				case StatisticsChartType.WeeklyActivityChartOnDays:
					return ReportRules.GetActivityOnDaysReportData(userName, dateTime, StatisticsType.Weekly, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				default:
					return null;
			}
		}

		/// <summary>
		/// Handles only the monthly on-weeks chart types; anything else returns null. An unknown
		/// yValue name makes Enum.Parse throw.
		/// </summary>
		public static StatisticsActivityOnWeeksReportCollection GetActivityOnWeeksReportData(string userName, string dateTime, string statisicsType, string viewType, string yValue)
		{
			switch (StatisticsData.GetChartTypeFromString(statisicsType))
			{
				case StatisticsChartType.MontlyIdleTimeChart:
					return ReportRules.GetIdleTimeOnWeeksReportData(userName, dateTime, StatisticsType.Monthly, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				case StatisticsChartType.MontlyActivityChartOnWeeks:
					return ReportRules.GetActivityOnWeeksReportData(userName, dateTime, StatisticsType.Monthly, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				default:
					return null;
			}
		}
		
		/// <summary>
		/// There is no type switch, so every request reaches ReportRules unless Enum.Parse throws
		/// on yValue.
		/// </summary>
		public static StatisticsCustomComparisonReportCollection GetCustomComparisonReportData(string userName1, string userName2, string comparisonType, string strDWM, string viewType, string yValue)
		{
			return ReportRules.GetCustomComparisonReportData(
				userName1, userName2, comparisonType, strDWM, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
		}

	}
}
