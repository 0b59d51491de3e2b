/*
 * Runs Uninstall.exe under mono with the stubs directory first on PATH, so the command it starts
 * is the script from stubs/, and checks that the script received the /x switch with the product
 * code.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
	public class UninstallTests
	{
		[Fact]
		public void AsksWindowsInstallerToRemoveTheProduct()
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(TestSite.BinDirectory, "Uninstall.exe"));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			// ':' is the Unix PATH separator; putting stubs first makes it win over any command of
			// the same name.
			start.EnvironmentVariables["PATH"] = Path.Combine(TestSite.Root, "stubs") + ":" + start.EnvironmentVariables["PATH"];
			Process process = Process.Start(start);
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			Assert.Contains("stand-in", output);
			Assert.Contains("/x{22576698-33B6-4C0E-A649-AAC3C044609B}", output);
		}
	}
}
