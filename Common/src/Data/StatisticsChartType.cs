/*
 * Chart kinds numbered in groups of ten: daily 0–1, weekly 10–13, monthly 20–23, custom comparison
 * 30 and None 31. The tens digit matches the period, e.g. 22 / 10 = 2, monthly.
 */
namespace Common.Data
{
	public enum StatisticsChartType
	{
		DailyActivityChart					= 0,

		DailyIEActivityChart				= 1,

		WeeklyActivityChartAggregate		= 10,
		WeeklyActivityChartOnDays			= 11,
		WeeklyIdleTimeChart					= 12,
		WeeklyIEActivityChartAggregate		= 13,

		MontlyActivityChartAggregate		= 20,
		MontlyActivityChartOnWeeks			= 21,
		MontlyIdleTimeChart					= 22,
		MontlyIEActivityChartAggregate		= 23,


		CustomUserComparison				= 30,

		None								= 31
	}
}
