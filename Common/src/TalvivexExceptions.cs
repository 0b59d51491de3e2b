/*
 * Holds message texts, not exception types: three constant strings for a duplicate login, a
 * missing statistics log file and a file that cannot be accessed.
 */
namespace Common
{
	public class TalvivexExceptions
	{
		public const string TALVIVEX_EXCEPTION_USER_ACCOUNT_ALREADY_EXISTS = "User account with the same login already exists !";
		public const string TALVIVEX_EXCEPTION_STATISTICS_LOG_FILE_DOES_NOT_EXIST = "Log file does not exist !";
		public const string TALVIVEX_EXCEPTION_FILE_CAN_NOT_BE_ACCESSED = "File cannot be accessed (check file attributes) !";
	}
}
