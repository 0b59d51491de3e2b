/*
 * Two-state action enum; Start is 0, so a default value reads as Start.
 */
namespace Common.Data
{
	public enum ActionType
	{
		Start	= 0,
		Stop	= 1
	};
}
