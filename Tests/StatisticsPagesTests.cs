using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The statistics pages on TestLogs, behind the test-only login, for the custom range that the
	/// date picker sets and the user chosen in the tree.
	/// </summary>
	[Collection("web")]
	public class StatisticsPagesTests
	{
		private readonly WebSite site;

		public StatisticsPagesTests(WebSite site)
		{
			this.site = site;
		}

		/// <summary>
		/// Picks a day in the date picker (1 the start, 2 the end of the range), as its calendar does:
		/// to the day's month, then the day.
		/// </summary>
		private static Response PickDate(Client client, int which, DateTime day)
		{
			string path = "Statistics/Utils/DatePicker.aspx?date=" + which + "&field=forms[0].txtDateFrom";
			DateTime start = new DateTime(2000, 1, 1);
			Response month = client.PostBack(path, client.Get(path), "Calendar1", "__EVENTARGUMENT", "V" + (day.AddDays(1 - day.Day) - start).Days);
			return client.PostBack(path, month, "Calendar1", "__EVENTARGUMENT", (day - start).Days.ToString());
		}

		/// <summary>
		/// An administrator whose pages show from..to (the week of TestLogs by default) for the user
		/// chosen in the tree.
		/// </summary>
		private Client Analyst(string user, DateTime from, DateTime to)
		{
			Client client = new Client(site).Login("admin", "admin");
			Response page = client.Get("Statistics/runtime.aspx");
			PickDate(client, 1, from);
			Assert.Contains("window.opener.refresh()", PickDate(client, 2, to).Body);
			client.PostBack("Statistics/runtime.aspx", page, "");
			string node = Regex.Match(page.Body, "<li id='(cmu\\d+)'[^>]*><img[^>]*> <span[^>]*>" + Regex.Escape(user)).Groups[1].Value;
			client.Get("Statistics/runtime.aspx?__pbEvent=select&__pbData=" + Uri.EscapeDataString(user + "#" + node));
			return client;
		}

		private Client Analyst(string user)
		{
			return Analyst(user, TestLogs.Monday, TestLogs.Sunday);
		}

		private static string Cells(string body)
		{
			return Regex.Replace(Regex.Replace(body, "<td[^>]*>", "|"), "<[^>]*>", "");
		}

		[Fact]
		public void DatePickerSetsTheRangeThePageShows()
		{
			string body = Analyst("alice(PC1)").Get("Statistics/users.aspx").Body;
			Assert.Contains("<option selected=\"selected\" value=\"9\">", body);
			Assert.Contains("value=\"11/2/2026\"", body);
			Assert.Contains("value=\"11/8/2026\"", body);
		}

		[Fact]
		public void UsersGridShowsEachUsersTotalsAndSorts()
		{
			Client client = Analyst("alice(PC1)");
			Response page = client.Get("Statistics/users.aspx");
			string cells = Cells(page.Body);
			Assert.Contains("|alice(PC1)|3:30|2:30|1:15|1:30|0:45|1:00|0:30|1:00|0:30|71.43", cells);
			Assert.Contains("|bob(PC2)|1:00|0:30|0:30|0:00|0:00|0:30|0:30|0:00|0:00|50", cells);
			Assert.True(cells.IndexOf("alice(PC1)") < cells.IndexOf("bob(PC2)"));
			string sortByActive = Regex.Match(page.Body, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Active<").Groups[1].Value;
			cells = Cells(client.PostBack("Statistics/users.aspx", page, sortByActive).Body);
			Assert.True(cells.IndexOf("bob(PC2)") < cells.IndexOf("alice(PC1)"));
		}

		[Fact]
		public void OverviewShowsTheProgramsAndTheCharts()
		{
			string body = Analyst("alice(PC1)").Get("Statistics/overview.aspx").Body;
			Assert.Contains("|Microsoft Word|46.67|1:10", Cells(body));
			Assert.Contains("<set name='Microsoft Word' value='46.67' color='#ff6c00' />", body);
			Assert.Contains("seriesname='Overtime'><set value='0' />", body);
			Assert.Contains("<category name='8' />", body);
			Assert.Contains("(1:15h)", body);
		}

		[Fact]
		public void RuntimeListsThePrograms()
		{
			Client client = Analyst("alice(PC1)");
			Response page = client.Get("Statistics/runtime.aspx");
			Assert.Contains("|Microsoft Word|70|1:10", Cells(page.Body));
			string overtime = Cells(client.PostBack("Statistics/runtime.aspx", page, "chkOvertime", "chkOvertime", "on", "ddlTime", "9").Body);
			Assert.Contains("|Internet Explorer|50|0:50", overtime);
			Assert.Contains("|Microsoft Word|40|0:40", overtime);
		}

		[Fact]
		public void AttendanceListsTheDaysOfTheUserOrTheUsersOfADay()
		{
			string range = Cells(Analyst("alice(PC1)").Get("Statistics/attendance.aspx").Body);
			Assert.Contains("|alice(PC1)|11/2/2026|08:00|18:30|2:00|1:30", range);
			Assert.Contains("|alice(PC1)|11/3/2026|17:00|17:59|0:30|0:00", range);
			string day = Cells(Analyst("alice(PC1)", TestLogs.Monday, TestLogs.Monday).Get("Statistics/attendance.aspx").Body);
			Assert.Contains("|bob(PC2)|11/2/2026|10:00|10:59|0:30|0:00", day);
		}

		[Fact]
		public void InternetAndDocumentActivityListTheirRows()
		{
			Client client = Analyst("alice(PC1)");
			string ie = Cells(client.Get("Statistics/ieactivity.aspx").Body);
			Assert.Contains("|http://news.example.org/x|30|0:30", ie);
			Assert.Contains("|www.example.com/a.html|20|0:20", ie);
			string documents = Cells(client.Get("Statistics/msoffice.aspx").Body);
			Assert.Contains("|C:\\offer.doc|70|1:10", documents);
			Assert.Contains("|C:\\sheet.xls|30|0:30", documents);
			// sorted by name, downward: the bars still scale to the longest time
			Assert.Contains("width:120px", SortByName(client, "Statistics/ieactivity.aspx", "dtgApp"));
			Assert.Contains("width:77px", SortByName(client, "Statistics/msoffice.aspx", "dtgApp"));
		}

		private static string SortByName(Client client, string path, string grid)
		{
			Response page = client.Get(path);
			return client.PostBack(path, page, Regex.Match(page.Body, "__doPostBack\\(&#39;(" + grid + "\\$[^&]*)&#39;").Groups[1].Value, "ddlTime", "9").Body;
		}

		[Fact]
		public void OvertimeShowsTheOvertimeProgramsAndAverages()
		{
			string body = Analyst("alice(PC1)").Get("Statistics/overtime.aspx").Body;
			Assert.Contains("|Internet Explorer|55.56|0:50", Cells(body));
			Assert.Contains("(0:45h)", body);
			Assert.Contains("seriesname='Overtime'><set value='50' />", body);
		}

		[Fact]
		public void DaySummaryListsThePrograms()
		{
			Assert.Contains("|Microsoft Office Excel|20|0:30", Cells(Analyst("alice(PC1)").Get("Statistics/daysummary.aspx").Body));
		}

		[Fact]
		public void PrintViewsShowTheRowsOfTheirPage()
		{
			Client client = Analyst("alice(PC1)");
			string[] pages = { "users", "runtime", "attendance", "ieactivity", "msoffice" };
			string[] rows = { "|alice(PC1)|3:30|2:30|1:30|1:00|1:00|71.43", "|Microsoft Word|70|1:10|46.67", "|alice(PC1)|11/2/2026|08:00",
				"|http://news.example.org/x|0:30", "|C:\\offer.doc|1:10" };
			for (int i = 0; i < pages.Length; i++)
			{
				Response page = client.Get("Statistics/" + pages[i] + ".aspx");
				Assert.Contains("Print", client.PostBack("Statistics/" + pages[i] + ".aspx", page, "", "btnPrintVer", "Printable version", "ddlTime", "9").Body);
				Assert.Contains(rows[i], Cells(client.Get("Statistics/Print/" + pages[i] + ".aspx").Body));
			}
			Assert.Contains(" 11/2/2026 - 11/8/2026", SortByName(client, "Statistics/Print/runtime.aspx", "DataGridPrint"));
		}

		[Fact]
		public void PrintViewOfLastWeekEndsOnItsSunday()
		{
			Client client = new Client(site).Login("admin", "admin");
			Response page = client.PostBack("Statistics/users.aspx", client.Get("Statistics/users.aspx"), "ddlTime", "ddlTime", "11");
			client.PostBack("Statistics/users.aspx", page, "", "btnPrintVer", "Printable version", "ddlTime", "11");
			DateTime monday = DateTime.Today.AddDays(-((int)DateTime.Today.DayOfWeek + 6) % 7 - 7);
			string period = Regex.Match(client.Get("Statistics/Print/users.aspx").Body, "id=\"lblTimePeriod\">([^<]*)<").Groups[1].Value;
			Assert.EndsWith(" " + monday.ToString("M/d/yyyy") + " - " + monday.AddDays(6).ToString("M/d/yyyy"), period);
		}

		[Fact]
		public void UserChosenInTheTreeIsThePagesUser()
		{
			string body = Cells(Analyst("bob(PC2)").Get("Statistics/runtime.aspx").Body);
			Assert.Contains("|Microsoft Word|30|0:30", body);
			Assert.DoesNotContain("Internet Explorer", body);
		}
	}
}
