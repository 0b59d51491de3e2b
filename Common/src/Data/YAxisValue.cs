/*
 * Y-axis unit choice; Percentage = 0 is the default, Hours = 1.
 */
namespace Common.Data
{
	public enum YAxisValue
	{
		Percentage	= 0,
		Hours		= 1
	}
}
