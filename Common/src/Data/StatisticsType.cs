/*
 * Report periods numbered 0 to 3, with None = 4 meaning no period.
 */
namespace Common.Data
{
	public enum StatisticsType 
	{
		Daily		= 0,
		Weekly		= 1,
		Monthly		= 2,
		Custom		= 3,
		None		= 4
	};
}
