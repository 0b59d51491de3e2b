using System;
using System.Diagnostics;
using System.IO;
using BusinessFacade.Surveillance;
using Common.Data;
using SystemFramework;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The calls that reach outside this code, through their stand-ins in stubs/.
	/// </summary>
	public class SurveillanceTests
	{
		[Fact]
		public void StartCommandReachesTheMonitoringServer()
		{
			int port = WebSite.FreePort();
			ProcessStartInfo start = new ProcessStartInfo("python3", Path.Combine(TestSite.Root, "stubs", "monitoring-server.py") + " " + port);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			Process server = Process.Start(start);
			Assert.StartsWith("monitoring server stand-in listening", server.StandardOutput.ReadLine());
			ApplicationConfiguration.MonitoringServer = "127.0.0.1";
			ApplicationConfiguration.MonitoringServerPort = port;
			MessageData message = new MessageData("1", "alice", "PC1", ActionType.Start, null);

			Assert.True(new UserManager().SendMessageToServer(message));
			Assert.Equal("OK Start alice(PC1)", message.Result);
			Assert.Equal("received: 1#alice#PC1#Start", server.StandardOutput.ReadLine());
			server.WaitForExit();
		}

		[Fact]
		public void NoMonitoringServerGivesFalse()
		{
			ApplicationConfiguration.MonitoringServer = "127.0.0.1";
			ApplicationConfiguration.MonitoringServerPort = WebSite.FreePort();
			Assert.False(new UserManager().SendMessageToServer(new MessageData("2", "alice", "PC1", ActionType.Stop, null)));
		}

		[Fact]
		public void WorkstationsOfTheNetworkAreListed()
		{
			Assert.True(new NetworkManager().GetAllWorkstations().Contains(Environment.MachineName));
		}

		[Fact]
		public void NetworkComputersAreWalked()
		{
			new UserManager().GetNetworkComputers();
			Assert.True(DataAccess.Surveillance.NetworkResourcesDAL.EnumerateComputers(null).Contains("\\\\" + Environment.MachineName));
		}
	}
}
