using Microsoft.Win32;

using DataAccess.License;

namespace BusinessFacade.License
{
	/// <summary>
	/// Summary description for Licens.
	/// </summary>
	public class LicenseFacade
	{
		public LicenseFacade()
		{
		}

		/// <summary>
		/// Every member is static and forwards to LicenseDAL, so the empty constructor holds no
		/// state.
		/// </summary>
		public static bool ValidateLicense()
		{
			return LicenseDAL.ValidateLicense();
		}

		/// <summary>
		/// All five out values are set by LicenseDAL.ValidateLicense. This layer neither reads nor
		/// changes them.
		/// </summary>
		public static bool ValidateLicense(out string strExpiration, out string strRegister, out string strDistributed, out string strLogoLink, out bool bIsLogo)
		{
			return LicenseDAL.ValidateLicense(out strExpiration, out strRegister, out strDistributed, out strLogoLink, out bIsLogo);
		}

		public static string GetLicensee()
		{
			return LicenseDAL.GetLicensee();
		}

		public static int GetClientText()
		{
			return LicenseDAL.GetClientText();
		}

		public static bool GetLogo(out string strLink)
		{
			return LicenseDAL.GetLogo(out strLink);
		}

		public static string GetCompany()
		{
			return LicenseDAL.GetCompany();
		}
	}
}
