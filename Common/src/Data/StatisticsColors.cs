/*
 * No explicit values, so members count in order from H2K = 0 to H22K = 11.
 */
namespace Common.Data
{
	public enum StatisticsColors
	{
		H2K,
		H7K,
		H12K,
		H16K,
		H27K,
		H33K,
		H39K,
		H50K,
		H54K,
		H58K,
		H66K,
		H22K
	}
}
