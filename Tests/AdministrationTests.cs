using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The administration pages, behind the test-only login of the administrator.
	/// </summary>
	[Collection("web")]
	public class AdministrationTests
	{
		private readonly WebSite site;
		private readonly Client admin;

		public AdministrationTests(WebSite site)
		{
			this.site = site;
			admin = new Client(site).Login("admin", "admin");
		}

		/// <summary>
		/// Picks the rights (items: "0" admin, "2" manager, "1" employee), which shows their panel,
		/// then creates the account.
		/// </summary>
		private Response ChooseRights(string rights)
		{
			Response page = admin.Get("Administration/newaccount.aspx");
			return rights == "0" ? page : admin.PostBack("Administration/newaccount.aspx", page, "rblRights$" + (rights == "2" ? 1 : 2), "rblRights", rights);
		}

		private Response PostAccount(string login, string password, string rights, string rightsField, string rightsValue)
		{
			return admin.PostBack("Administration/newaccount.aspx", ChooseRights(rights), "", "btnCreateUser", "Create account", "txtLogin", login,
				"txtName", "Name " + login, "txtDescription", "test", "txtPassword", password, "txtConfirmPassword", password, "chkEnabled", "on",
				"rblRights", rights, rightsField, rightsValue);
		}

		private void CreateAccount(string login, string password, string rights, string rightsField, string rightsValue)
		{
			Response response = PostAccount(login, password, rights, rightsField, rightsValue);
			Assert.Equal("accounts.aspx", response.Location.Substring(response.Location.LastIndexOf('/') + 1));
		}

		private int AccountRows()
		{
			return Regex.Matches(admin.Get("Administration/accounts.aspx").Body, "name=\"dtgAccounts\\$ctl\\d+\\$btnDelete\"").Count;
		}

		[Fact]
		public void AccountIsCreatedEditedAndDeleted()
		{
			CreateAccount("emma", "first", "1", "lstUsers", "bob(PC2)");
			CreateAccount("o'neil", "first", "1", "lstUsers", "bob(PC2)");
			string accounts = admin.Get("Administration/accounts.aspx").Body;
			Assert.Contains("<td style=\"width:95px;\">emma</td><td style=\"width:95px;\">Name emma</td>", accounts);
			Assert.Contains("o\\u0027neil ?", accounts);
			Assert.Equal("ok", new Client(site).Get("testlogin.aspx?u=emma&p=first").Body.Trim());

			Response page = admin.Get("Administration/editaccount.aspx?u=emma");
			Assert.DoesNotContain(Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.Unicode.GetBytes("first"))), page.Body);
			string unchanged = Regex.Match(page.Body, "id=\"txtPassword\" value=\"([^\"]*)\"").Groups[1].Value;
			admin.PostBack("Administration/editaccount.aspx?u=emma", page, "", "btnSaveUser", "Save changes", "txtName", "Emma", "txtDescription", "kept",
				"txtPassword", unchanged, "txtConfirmPassword", unchanged, "chkEnabled", "on", "rblRights", "1", "lstUsers", "bob(PC2)");
			Assert.Contains("<td style=\"width:95px;\">Emma</td>", admin.Get("Administration/accounts.aspx").Body);
			Assert.Equal("ok", new Client(site).Get("testlogin.aspx?u=emma&p=first").Body.Trim());

			page = admin.Get("Administration/editaccount.aspx?u=emma");
			admin.PostBack("Administration/editaccount.aspx?u=emma", page, "", "btnSaveUser", "Save changes", "txtName", "Emma", "txtDescription", "changed",
				"txtPassword", "second", "txtConfirmPassword", "second", "chkEnabled", "on", "rblRights", "1", "lstUsers", "bob(PC2)");
			Assert.Equal("refused", new Client(site).Get("testlogin.aspx?u=emma&p=first").Body.Trim());
			Assert.Equal("ok", new Client(site).Get("testlogin.aspx?u=emma&p=second").Body.Trim());

			int rows = AccountRows();
			page = admin.Get("Administration/accounts.aspx");
			string button = Regex.Match(page.Body, "name=\"(dtgAccounts\\$ctl\\d+\\$btnDelete)\"[^>]*emma").Groups[1].Value;
			admin.PostBack("Administration/accounts.aspx", page, "", button, "Delete");
			Assert.Equal(rows - 1, AccountRows());
			Assert.Equal("refused", new Client(site).Get("testlogin.aspx?u=emma&p=second").Body.Trim());
		}

		[Fact]
		public void AnExistingLoginIsNotCreatedAgain()
		{
			int rows = AccountRows();
			Assert.Contains("window.alert('" + Common.TalvivexExceptions.TALVIVEX_EXCEPTION_USER_ACCOUNT_ALREADY_EXISTS + "')", PostAccount("admin", "other", "0", "hiddenSend", "").Body);
			Assert.Equal(rows, AccountRows());
			Assert.Equal("ok", new Client(site).Get("testlogin.aspx?u=admin&p=admin").Body.Trim());
		}

		[Fact]
		public void ManagerSeesOnlyTheUsersCheckedInTheTree()
		{
			Assert.Contains("<input type='checkbox' id='chk_alice(PC1)'>alice(PC1)", ChooseRights("2").Body);
			CreateAccount("boss", "boss", "2", "hiddenSend", "chk_alice(PC1)#chk_carol(PC3)");
			string body = new Client(site).Login("boss", "boss").Get("Statistics/users.aspx").Body;
			Assert.Contains("alice(PC1)", body);
			Assert.Contains("carol(PC3)", body);
			Assert.DoesNotContain("bob(PC2)", body);
		}

		[Fact]
		public void NonAdministratorIsSentToNoRights()
		{
			CreateAccount("worker", "worker", "1", "lstUsers", "alice(PC1)");
			Response response = new Client(site).Login("worker", "worker").Get("Administration/settings.aspx");
			Assert.Equal("norights.aspx", response.Location.Substring(response.Location.LastIndexOf('/') + 1));
			CreateAccount("chief", "chief", "2", "hiddenSend", "chk_alice(PC1)");
			response = new Client(site).Login("chief", "chief").Get("Administration/newaccount.aspx");
			Assert.Equal("norights.aspx", response.Location.Substring(response.Location.LastIndexOf('/') + 1));
		}

		[Fact]
		public void MonitoredUsersAreListedEmptiedAndDeleted()
		{
			TestLogs.Write(site.LogDirectory, "dave(PC4)", TestLogs.Monday, "09:00", "09:30", "<h h='9' a='30' i='0' o='0'><alog app='Notepad' hits='30'/></h>");
			Assert.Contains("dave(PC4)", admin.Get("Administration/groups.aspx").Body);
			Response page = admin.Get("Administration/musers.aspx");
			Assert.Contains("<td style=\"width:255px;\">dave</td><td style=\"width:115px;\">PC4</td>", page.Body);
			string row = Regex.Match(page.Body, "dtgMonitoredUsers\\$ctl\\d+\\$btnEmptyLog\"[^>]*dave").Value;
			string number = Regex.Match(row, "ctl\\d+").Value;
			page = admin.PostBack("Administration/musers.aspx", page, "", "dtgMonitoredUsers$" + number + "$btnEmptyLog", "Empty log");
			string folder = Path.Combine(site.LogDirectory, "dave(PC4)");
			Assert.Empty(Directory.GetFiles(folder));

			page = admin.PostBack("Administration/musers.aspx", page, "", "dtgMonitoredUsers$" + number + "$btnDeleteUser", "Delete user");
			Assert.False(Directory.Exists(folder));
			Assert.DoesNotContain("dave(PC4)", page.Body);
			Assert.DoesNotContain("dave(PC4)", File.ReadAllText(Path.Combine(site.Root, "App_Data", "groups.xml")));
		}

		[Fact]
		public void DepartmentIsAddedRenamedFilledAndSaved()
		{
			Response page = admin.Get("Administration/groups.aspx");
			string bob = Regex.Match(page.Body, "<li id='(cmu\\d+)'[^>]*>(<[^>]*>\\s*)*bob\\(PC2\\)").Groups[1].Value;
			Assert.NotEqual("", bob);
			admin.Get("Administration/groups.aspx?__pbEvent=add_node&__pbData=" + WebUtility.UrlEncode("gmus#grp1"));
			admin.Get("Administration/groups.aspx?__pbEvent=edit_node&__pbData=" + WebUtility.UrlEncode("grp1#Sales"));
			admin.Get("Administration/groups.aspx?__pbEvent=drop_node&__pbData=" + WebUtility.UrlEncode(bob + "#grp1"));
			admin.Get("Administration/groups.aspx?__pbEvent=add_node&__pbData=" + WebUtility.UrlEncode("grp1#grp2"));
			admin.Get("Administration/groups.aspx?__pbEvent=remove_node&__pbData=grp2");
			admin.PostBack("Administration/groups.aspx", page, "btnSaveGroups");
			string body = admin.Get("Administration/groups.aspx").Body;
			Assert.Matches("<li id='grp1'[^>]*>.*Sales</span><ul><li id='" + bob + "'", body);
			Assert.DoesNotContain("<li id='grp2'", body);
		}

		[Fact]
		public void SettingsChangeTheWorkingHoursAndTheLanguageOfTheNextSession()
		{
			string registry = Path.Combine(site.Root, "App_Data", "registry.xml");
			string saved = File.ReadAllText(registry);
			try
			{
				Response page = admin.Get("Administration/settings.aspx");
				admin.PostBack("Administration/settings.aspx", page, "", "btnApply", "Apply changes", "ddlLanguage", "ROMANIAN", "ddlWorkStart", "8", "ddlWorkEnd", "18");
				string body = new Client(site).Login("admin", "admin").Get("Administration/settings.aspx").Body;
				Assert.Contains("Setări", body);
				Assert.Contains("<option selected=\"selected\" value=\"8\">8</option>", body);
				Assert.Contains("<option selected=\"selected\" value=\"18\">18</option>", body);
			}
			finally
			{
				File.WriteAllText(registry, saved);
			}
		}
	}
}
