using System;
using BusinessFacade.Statistics;
using Common.Data;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The statistics jobs through LogManager, as the pages call it, on TestLogs; the numbers were
	/// worked out by hand from those logs.
	/// </summary>
	public class LogManagerTests
	{
		private readonly DateTime monday = TestLogs.Monday;
		private readonly LogManager logManager = new LogManager();

		private static string Rows(System.Collections.IEnumerable list, Func<object, string> row)
		{
			string rows = "";
			foreach (object item in list)
			{
				rows += row(item) + ";";
			}
			return rows;
		}

		private static string AppRow(object item)
		{
			StatisticsActivityApp app = (StatisticsActivityApp)item;
			return app.Name + "=" + app.Value + "," + app.Percentage + "," + app.Hours;
		}

		[Fact]
		public void UsersActivityShowsThePermittedUsersWithSumsAndDailyAverages()
		{
			StatisticsActivityUsersActivityCollection list = logManager.GetUsersActivity(monday, TestLogs.Sunday, false, false, 9, 17, "alice(PC1)#carol(PC3)");
			Assert.Equal("alice(PC1) 3:30 2:30 1:00 1:00 1:30 1:15 0:30 0:30 0:45 71.43;carol(PC3) 0:00 0:00 0:00 0:00 0:00 0:00 0:00 0:00 0:00 0;", Rows(list, o =>
			{
				StatisticsUsersActivity u = (StatisticsUsersActivity)o;
				return string.Join(" ", u.User, u.On, u.Active, u.Idle, u.Online, u.Overtime, u.ActiveAv, u.IdleAv, u.OnlineAv, u.OvertimeAv, u.Activity.ToString());
			}));
		}

		private static string AttendanceRows(StatisticsAttendanceCollection list)
		{
			return Rows(list, o =>
			{
				StatisticsAttendance a = (StatisticsAttendance)o;
				return string.Join(" ", a.Name, a.Date.ToString("MM-dd"), a.BeginHour, a.EndHour, a.TotalWork, a.Overtime);
			});
		}

		[Fact]
		public void AttendanceOfOneDayListsEveryUserWithALogThatDay()
		{
			Assert.Equal("alice(PC1) 11-02 08:00 18:30 2:00 1:30;bob(PC2) 11-02 10:00 10:59 0:30 0:00;",
				AttendanceRows(logManager.GetUsersAttendance(monday, monday, "alice(PC1)", false, false, 9, 17, "ALL")));
		}

		[Fact]
		public void AttendanceOfARangeListsTheLoggedDaysOfTheUser()
		{
			Assert.Equal("alice(PC1) 11-02 08:00 18:30 2:00 1:30;alice(PC1) 11-03 17:00 17:59 0:30 0:00;",
				AttendanceRows(logManager.GetUsersAttendance(monday, TestLogs.Sunday, "alice(PC1)", false, false, 9, 17, "ALL")));
		}

		[Fact]
		public void ProgramRuntimeListsTheProgramsLargestFirstWithoutIdle()
		{
			Assert.Equal("Microsoft Word=70,46.67,1:10;Internet Explorer=50,33.33,0:50;Microsoft Excel=30,20,0:30;",
				Rows(logManager.GetActivityAppList(monday, TestLogs.Sunday, "alice(PC1)", false, false), AppRow));
		}

		[Fact]
		public void ProgramRuntimeOfOvertimeCountsOnlyTheHoursOutsideTheWorkingHours()
		{
			Assert.Equal("Internet Explorer=50,55.56,0:50;Microsoft Word=40,44.44,0:40;",
				Rows(logManager.GetActivityAppList(monday, TestLogs.Sunday, "alice(PC1)", false, false, 9, 17), AppRow));
		}

		[Fact]
		public void InternetActivityListsTheUrlsWithTheirBrowser()
		{
			Assert.Equal("http://news.example.org/x=30,60,0:30 Firefox;www.example.com/a.html=20,40,0:20 IExplorer;",
				Rows(logManager.GetActivityIEActivityList(monday, TestLogs.Sunday, "alice(PC1)", false, false), o => AppRow(o) + " " + ((StatisticsActivityApp)o).Type));
		}

		[Fact]
		public void DocumentActivityListsTheDocumentsWithTheirProgram()
		{
			Assert.Equal("C:\\offer.doc=70,70,1:10 Word;C:\\sheet.xls=30,30,0:30 Excel;",
				Rows(logManager.GetActivityMSActivityList(monday, TestLogs.Sunday, "alice(PC1)", false, false), o => AppRow(o) + " " + ((StatisticsActivityApp)o).DocType));
		}

		[Fact]
		public void WeekdaySummaryChartHasActiveOvertimeAndIdleHoursPerDay()
		{
			string xml = logManager.GetActivitySWChartXML(monday, TestLogs.Sunday, "alice(PC1)", false, false, 9, 17);
			Assert.Contains("<dataset color='00F02D' showvalues='0' alpha='60' seriesname='Active Time'><set value='0.5' /><set value='0.5' /><set value='0' />", xml);
			Assert.Contains("seriesname='Overtime'><set value='1.5' /><set value='0' />", xml);
			Assert.Contains("seriesname='Idle Time'><set value='0.5' /><set value='0.5' />", xml);
		}

		[Fact]
		public void TimesOfTheDayChartCoversTheFirstToTheLastActiveHour()
		{
			string xml = logManager.GetActivitySTDChartXML(monday, TestLogs.Sunday, "alice(PC1)");
			Assert.Contains("<categories><category name='8' />", xml);
			Assert.Contains("<category name='18' /></categories>", xml);
			Assert.Contains("seriesname='Active Time'><set value='50' /><set value='25' /><set value='0' />", xml);
			Assert.Contains("<set value='25' /><set value='25' /></dataset><dataset color='F00000'", xml);
		}

		[Fact]
		public void ApplicationPieHasTheShareOfEachProgram()
		{
			string xml = logManager.GetActivityAppChartXML(monday, TestLogs.Sunday, "alice(PC1)");
			Assert.Contains("<set name='Microsoft Word' value='46.67' color='#ff6c00' /><set name='Internet Explorer' value='33.33' color='#f13021' /><set name='Microsoft Excel' value='20' color='#a42235' />", xml);
		}

		[Fact]
		public void AveragesArePerLoggedDay()
		{
			string active, idle, online, overtime;
			logManager.GetAggLogAverageData(monday, TestLogs.Sunday, "alice(PC1)", out active, out idle, out online, out overtime, false, false, 9, 17);
			Assert.Equal("1:15 0:30 0:30 0:45", string.Join(" ", active, idle, online, overtime));
		}

		[Fact]
		public void WeekendsCountOnlyWhenIncluded()
		{
			Assert.DoesNotContain("Notepad", Rows(logManager.GetActivityAppList(monday, TestLogs.Sunday, "alice(PC1)", false, true), AppRow));
			Assert.Contains("Notepad=40", Rows(logManager.GetActivityAppList(monday, TestLogs.Sunday, "alice(PC1)", true, false), AppRow));
		}

		[Fact]
		public void TheLastWorkingHourIsNotOvertime()
		{
			Assert.Equal("alice(PC1) 11-03 17:00 17:59 0:30 0:00;",
				AttendanceRows(logManager.GetUsersAttendance(monday.AddDays(1), monday.AddDays(1), "", false, false, 9, 17, "alice(PC1)")));
			Assert.Equal("alice(PC1) 11-03 17:00 17:59 0:30 0:30;",
				AttendanceRows(logManager.GetUsersAttendance(monday.AddDays(1), monday.AddDays(1), "", false, false, 9, 16, "alice(PC1)")));
		}

		[Fact]
		public void ADayWithoutALogGivesNothing()
		{
			Assert.Empty(logManager.GetActivityAppList(monday.AddDays(2), monday.AddDays(2), "alice(PC1)"));
			Assert.Equal(string.Empty, logManager.GetActivitySTDChartXML(monday.AddDays(2), monday.AddDays(2), "alice(PC1)"));
		}

		[Fact]
		public void AnUnknownUserGivesEmptyResults()
		{
			string active, idle, online;
			logManager.GetAggLogAverageData(monday, TestLogs.Sunday, "nobody(PC9)", out active, out idle, out online);
			Assert.Equal("0:00", active);
			Assert.Empty(logManager.GetActivityIEActivityList(monday, TestLogs.Sunday, ""));
			Assert.Empty(logManager.GetUsersAttendance(monday, TestLogs.Sunday, "nobody(PC9)", true, true, 9, 17));
		}
	}
}
