using System.Collections.Specialized;
using DataAccess.Surveillance;

namespace BusinessFacade.Surveillance
{
	/// <summary>
	/// Summary description for NetworkManager.
	/// </summary>
	public class NetworkManager
	{
		public NetworkManager()
		{
		}

		/// <summary>
		/// Copies each workstation name into a new collection, so the caller gets a list detached
		/// from Servers. If no workstations are enumerated, the list is empty.
		/// </summary>
		public StringCollection GetAllWorkstations()	
		{
			StringCollection workStations = new StringCollection();
			Servers servers = new Servers();
			servers.Type = ServerType.workstation;
			
			foreach (string strServer in servers)
			{
				workStations.Add(strServer);
			}

			return workStations;
		}
	}
}
