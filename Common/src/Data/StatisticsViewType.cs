/*
 * Chart drawing styles numbered from Area2D = 0 to Pipe = 11, with None = 12 last.
 */
namespace Common.Data
{
	public enum StatisticsViewType 
	{
		Area2D		= 0,
		Area3D		= 1,
		Column2D	= 2,
		Column3D	= 3,
		Pie2D		= 4,
		Pie3D		= 5,
		MSLine		= 6,
		MSColumn	= 7,
		MSColumn2D	= 8,
		Doughnut	= 9,
		Line		= 10,
		Pipe		= 11,
		None		= 12
	};
}
