namespace DataAccess.License
{
	/// <summary>
	/// Stand-in: the vendor's licence verification is not part of this code. It always refuses,
	/// and no key, setting, date or class passes it.
	/// </summary>
	public class LicenseDAL
	{
		public static bool ValidateLicense()
		{
			return false;
		}

		public static bool ValidateLicense(out string strExpiration, out string strRegister, out string strDistributed, out string strLogoLink, out bool bIsLogo)
		{
			strExpiration = strRegister = strDistributed = strLogoLink = string.Empty;
			bIsLogo = false;
			return false;
		}

		public static string GetLicensee()
		{
			return string.Empty;
		}

		public static int GetClientText()
		{
			return 0;
		}

		public static bool GetLogo(out string strLink)
		{
			strLink = string.Empty;
			return false;
		}

		public static string GetCompany()
		{
			return string.Empty;
		}
	}
}
