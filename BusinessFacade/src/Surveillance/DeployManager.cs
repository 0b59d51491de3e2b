namespace BusinessFacade.Surveillance
{
	/// <summary>
	/// Summary description for DeployManager.
	/// </summary>
	public class DeployManager
	{
		public DeployManager()
		{
		}

		/// <summary>
		/// Always returns true. No argument is read and nothing is sent to the client.
		/// </summary>
		public bool DeployClient(string strClientIP, string strUserName, string strUserPassword, string strServerIP,
								  string strServerPort, string strClientPort, string strPrecision, string strConnectivity, string strStartUp)
		{
			return true;
		}

		public bool RestartClient(string strClientIP, string strMessage)
		{
			return true;
		}
	}
}
