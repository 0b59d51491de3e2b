/*
 * Week runs Monday = 0 to Sunday = 6, unlike System.DayOfWeek, where Sunday is 0.
 */
namespace Common.Data
{
	public enum WeekDays
	{
		Mon = 0,
		Tue = 1,
		Wed = 2,
		Th	= 3,
		Fri	= 4,
		Sat	= 5,
		Sun	= 6,
	}
}
