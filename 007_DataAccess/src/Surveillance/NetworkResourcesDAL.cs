using System;

namespace DataAccess.Surveillance
{
	public enum ServerType
	{
		workstation = 1
	}

	public class NetworkResourcesDAL
	{
		public static void WNETOE(object o)
		{
			throw new NotImplementedException();
		}
	}

	public class Servers : System.Collections.IEnumerable
	{
		public ServerType Type;

		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new NotImplementedException();
		}
	}
}
