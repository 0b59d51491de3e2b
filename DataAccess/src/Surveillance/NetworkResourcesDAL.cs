using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace DataAccess.Surveillance
{
	/// <summary>
	/// Server types of NetServerEnum.
	/// </summary>
	public enum ServerType : uint
	{
		workstation = 0x00000001
	}

	/// <summary>
	/// A resource of the Windows network (WNetEnumResource).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public class NetResource
	{
		public int Scope;
		public int Type;
		public int DisplayType;
		public int Usage;
		public string LocalName;
		public string RemoteName;
		public string Comment;
		public string Provider;
	}

	/// <summary>
	/// Walks the resources of the Windows network (mpr.dll).
	/// </summary>
	public class NetworkResourcesDAL
	{
		private const int RESOURCE_GLOBALNET = 2;
		private const int RESOURCETYPE_ANY = 0;
		private const int RESOURCEUSAGE_CONTAINER = 2;
		private const int RESOURCEDISPLAYTYPE_SERVER = 2;
		private const int ERROR_NO_MORE_ITEMS = 259;

		[DllImport("mpr.dll", CharSet = CharSet.Unicode)]
		private static extern int WNetOpenEnum(int scope, int type, int usage, NetResource resource, out IntPtr handle);

		[DllImport("mpr.dll", CharSet = CharSet.Unicode)]
		private static extern int WNetEnumResource(IntPtr handle, ref int count, IntPtr buffer, ref int size);

		[DllImport("mpr.dll")]
		private static extern int WNetCloseEnum(IntPtr handle);

		/// <summary>
		/// Enumerates the resources under container (a NetResource; null for the whole network), going
		/// down into every container, and gives the remote names of the computers found.
		/// </summary>
		public static ArrayList EnumerateComputers(object container)
		{
			ArrayList computers = new ArrayList();
			IntPtr handle;
			if (WNetOpenEnum(RESOURCE_GLOBALNET, RESOURCETYPE_ANY, 0, (NetResource)container, out handle) != 0)
			{
				return computers;
			}
			int size = 16384;
			IntPtr buffer = Marshal.AllocHGlobal(size);
			try
			{
				int count = 1;
				while (WNetEnumResource(handle, ref count, buffer, ref size) == 0)
				{
					for (int i = 0; i < count; i++)
					{
						NetResource resource = new NetResource();
						Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * Marshal.SizeOf(typeof(NetResource))), resource);
						if (resource.DisplayType == RESOURCEDISPLAYTYPE_SERVER)
						{
							computers.Add(resource.RemoteName);
						}
						if ((resource.Usage & RESOURCEUSAGE_CONTAINER) != 0)
						{
							computers.AddRange(EnumerateComputers(resource));
						}
					}
					count = 1;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
				WNetCloseEnum(handle);
			}
			return computers;
		}
	}

	/// <summary>
	/// The computers of the Windows network of one Type (NetServerEnum, netapi32.dll).
	/// </summary>
	public class Servers : IEnumerable
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct SERVER_INFO_100
		{
			public int PlatformId;
			public string Name;
		}

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
		private static extern int NetServerEnum(string serverName, int level, out IntPtr buffer, int maxLength,
			out int entriesRead, out int totalEntries, ServerType type, string domain, IntPtr resume);

		[DllImport("netapi32.dll")]
		private static extern int NetApiBufferFree(IntPtr buffer);

		private ServerType type;

		public ServerType Type
		{
			get { return type; }
			set { type = value; }
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList names = new ArrayList();
			IntPtr buffer;
			int read, total;
			if (NetServerEnum(null, 100, out buffer, -1, out read, out total, type, null, IntPtr.Zero) == 0)
			{
				for (int i = 0; i < read; i++)
				{
					SERVER_INFO_100 info = (SERVER_INFO_100)Marshal.PtrToStructure(
						new IntPtr(buffer.ToInt64() + i * Marshal.SizeOf(typeof(SERVER_INFO_100))), typeof(SERVER_INFO_100));
					names.Add(info.Name);
				}
				NetApiBufferFree(buffer);
			}
			return names.GetEnumerator();
		}
	}
}
