/*
 * On/off enum; On is 0, so a default value reads as On, not Off.
 */
namespace Common.Data
{
	public enum Active
	{
		On		= 0,
		Off		= 1
	}
}
