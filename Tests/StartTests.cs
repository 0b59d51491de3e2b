/*
 * Checks what the shared site does at start and around the login, through the WebSite that xUnit
 * gives every class of the "web" collection. Each test uses a new Client, so no cookie carries
 * over from another test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

namespace Tests
{
	[Collection("web")]
	public class StartTests
	{
		private readonly WebSite site;

		public StartTests(WebSite site)
		{
			this.site = site;
		}

		[Fact]
		public void LoginPageShowsTheLicenceMessageWithItsFieldsDisabled()
		{
			// The licence check fails on the test site, so these fields cannot be used and the
			// other tests log in through Client.Login.
			string body = new Client(site).Get("login.aspx").Body;
			Assert.Contains("The licence is not valid.", body);
			Assert.Contains("name=\"txtUser\" disabled=\"disabled\"", body);
			Assert.Contains("name=\"txtPassword\" disabled=\"disabled\"", body);
		}

		[Fact]
		public void AnonymousRequestIsSentToTheLoginPage()
		{
			Response response = new Client(site).Get("Statistics/users.aspx");
			Assert.Equal(HttpStatusCode.Found, response.StatusCode);
			Assert.Contains("login.aspx", response.Location);
		}

		[Fact]
		public void DemoLogIsCopiedToTodaysNameAtStart()
		{
			DateTime today = DateTime.Today;
			string demo = Path.Combine(site.LogDirectory, "DemoUser(MachineName)");
			// At start the site copies the demo log to a file named for the current day, so both
			// files must hold the same text.
			Assert.Equal(File.ReadAllText(Path.Combine(demo, "log_2026_12_11.xml")),
				File.ReadAllText(Path.Combine(demo, string.Format("log_{0}_{1:00}_{2:00}.xml", today.Year, today.Month, today.Day))));
		}

		[Fact]
		public void ClientUpdateAnswersTheVersionOfTheClientUpdate()
		{
			// With no SystemRestore.exe in Updates the answer is empty. Any file carrying a file
			// version will do, so the xUnit assembly is copied in; finally removes it, leaving the
			// shared site empty again.
			Assert.Equal("", new Client(site).Get("Updates/clientupdate.aspx").Body);
			string exe = typeof(FactAttribute).Assembly.Location;
			File.Copy(exe, Path.Combine(site.Root, "Updates", "SystemRestore.exe"));
			try
			{
				Assert.Equal(FileVersionInfo.GetVersionInfo(exe).FileVersion, new Client(site).Get("Updates/clientupdate.aspx").Body);
			}
			finally
			{
				File.Delete(Path.Combine(site.Root, "Updates", "SystemRestore.exe"));
			}
		}

		[Fact]
		public void SupportShowsItsStrings()
		{
			string body = new Client(site).Login("admin", "admin").Get("Support.aspx").Body;
			Assert.Contains("<h3>Contact us</h3>", body);
			Assert.Contains("support@vendor.example", body);
			Assert.Contains("+40 000 000 000", body);
		}

		[Fact]
		public void LoggedInStartPageGoesToTheUsersActivity()
		{
			Response response = new Client(site).Login("admin", "admin").Get("default.aspx");
			Assert.Equal(HttpStatusCode.Found, response.StatusCode);
			Assert.EndsWith("Statistics/users.aspx", response.Location);
		}
	}
}
