using System.Security.AccessControl;
using System.Security.Principal;


namespace SystemFramework
{
	/// <summary>
	/// Summary description for Security.
	/// </summary>
	public class Security
	{
		
		
		public Security()
		{
			
		}

		/// <summary>
		/// The body is empty, so calling this leaves permissions unchanged.
		/// </summary>
		public static void SetWriteAccess(string strPath)
		{


		}

	}
}
