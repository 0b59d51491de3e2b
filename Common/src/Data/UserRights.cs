/*
 * Rights levels with Admin = 0, so a default value is Admin, not User.
 */
namespace Common.Data
{
	public enum UserRights
	{
		Admin	= 0,
		User	= 1,
		Manager	= 2
	}
}
