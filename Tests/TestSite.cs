using System.IO;

namespace Tests
{
	/// <summary>
	/// Where the project and the built test assemblies are.
	/// </summary>
	public static class TestSite
	{
		public static readonly string BinDirectory = System.AppDomain.CurrentDomain.BaseDirectory;

		public static string Root
		{
			get
			{
				string dir = BinDirectory;
				while (!File.Exists(Path.Combine(dir, "RalveLia.sln")))
				{
					dir = Path.GetDirectoryName(dir);
				}
				return dir;
			}
		}
	}
}
