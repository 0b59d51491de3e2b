using System;
using System.IO;
using BusinessFacade.Statistics;
using BusinessRules.Statistics;
using Common.Data;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The day, week and month charts and reports through LogManager and ReportManager on TestLogs.
	/// </summary>
	public class PeriodTests
	{
		private readonly string monday = Common.Utils.DateTime.GetStringFromDateTime(TestLogs.Monday);
		private readonly string november = Common.Utils.DateTime.GetStringFromDateTime(new DateTime(2026, 11, 1));
		private readonly LogManager logManager = new LogManager();

		[Fact]
		public void ApplicationPerDayChartHasTheHoursOfEachDay()
		{
			string xml = logManager.GetActivityAppPerDayChartXML(TestLogs.Monday, TestLogs.Sunday, "alice(PC1)");
			Assert.Contains("<categories><category name='11.02' /><category name='11.03' />", xml);
			Assert.Contains("seriesname='Microsoft Excel'><set value='0' /><set value='0.5' /><set value='0' /><set value='0' /><set value='0' /><set value='0' /><set value='0' /></dataset>", xml);
		}

		[Fact]
		public void PeriodListsGoBackFromTheNewestLog()
		{
			Assert.Equal(new string[] { "11/30/2026", "11/7/2026", "11/3/2026", "11/2/2026" }, Strings(logManager.GetLogDaysForUser("alice(PC1)")));
			Assert.Equal(new string[] { "11/30/2026", "11/2/2026" }, Strings(logManager.GetLogWeeksForUser("alice(PC1)")));
			Assert.Equal(new string[] { "11/1/2026", "10/1/2026" }, Strings(logManager.GetLogMonthsForApplication()));
		}

		private static string[] Strings(System.Collections.Specialized.StringCollection periods)
		{
			string[] array = new string[periods.Count];
			for (int i = 0; i < periods.Count; i++)
			{
				array[i] = Common.Utils.DateTime.GetDateTimeFromString(periods[i]).ToString("M/d/yyyy");
			}
			return array;
		}

		[Fact]
		public void DailyChartHasTheShareOfEachProgramAndTheIdleTime()
		{
			string xml = logManager.GetDailyChartXml("alice(PC1)", monday, "Daily Activity Chart", "Column 3D", "Percentage");
			Assert.Contains("<set name='Microsoft Word' value='46.7' color='#f5d500' /><set name='Internet Explorer' value='33.3' color='#ff6c00' /><set name='Idle Time' value='20' color='#f63032' />", xml);
		}

		[Fact]
		public void ChartsInHoursSplitTheTimeByHits()
		{
			string xml = logManager.GetDailyChartXml("alice(PC1)", monday, "Daily Activity Chart", "Pie 2D", "Hours");
			Assert.Contains("numberSuffix='h'", xml);
			Assert.Contains("<set name='Microsoft Word' value='1.2' color='#f5d500' /><set name='Internet Explorer' value='0.8'", xml);
		}

		[Fact]
		public void APeriodWithoutLogsThrows()
		{
			ApplicationException exp = Assert.Throws<ApplicationException>(() => logManager.GetDailyChartXml("alice(PC1)",
				Common.Utils.DateTime.GetStringFromDateTime(TestLogs.Monday.AddDays(2)), "Daily Activity Chart", "Column 3D", "Percentage"));
			Assert.Equal(Common.TalvivexExceptions.TALVIVEX_EXCEPTION_STATISTICS_LOG_FILE_DOES_NOT_EXIST, exp.Message);
		}

		[Fact]
		public void WeeklyActivityOnDaysChartHasADatasetPerProgram()
		{
			string xml = logManager.GetWeeklyChartXml("alice(PC1)", monday, "Weekly Activity On Days", "MS Line", "Hours");
			Assert.Contains("<categories><category name='Mon' /><category name='Tue' />", xml);
			Assert.Contains("seriesname='Microsoft Word' color='f5d500'><set value='1.2' /><set value='0' /><set value='0' />", xml);
			Assert.Contains("seriesname='Microsoft Excel' color='a42235'><set value='0' /><set value='0.5' />", xml);
		}

		[Fact]
		public void WeeklyIdleTimeChartHasTheIdleShareOfEachDay()
		{
			string xml = logManager.GetWeeklyChartXml("alice(PC1)", monday, "Weekly Idle Time On Days", "Line", "Percentage");
			Assert.Contains("<set name='Mon' color='#f63032' value='20' /><set name='Tue' color='#f63032' value='0' />", xml);
		}

		[Fact]
		public void MonthlyActivityOnWeeksChartHasFiveWeeks()
		{
			string xml = logManager.GetMonthlyChartXml("alice(PC1)", november, "Monthly Activity On Weeks", "MS Line", "Percentage");
			Assert.Contains("<category name='Week 5' /></categories>", xml);
			Assert.Contains("seriesname='Notepad' color='a600a8'><set value='16' /><set value='0' /><set value='0' /><set value='0' /><set value='100' />", xml);
		}

		[Fact]
		public void UserComparisonChartGivesZerosForASecondUserWithoutALog()
		{
			string xml = logManager.GetCustomChartXml("alice(PC1)", "carol(PC3)", "Daily", monday, "MS Column", "Hours");
			Assert.Contains("seriesname='alice(PC1)' color='f5d500'><set value='1.2' /><set value='0.8' /><set value='0.5' />", xml);
			Assert.Contains("seriesname='carol(PC3)' color='00b3df'><set value='0' /><set value='0' /><set value='0' />", xml);
		}

		[Fact]
		public void ApplicationDataListsEachUserOfTheProgram()
		{
			string rows = "";
			foreach (StatisticsCustomApplication item in logManager.GetCustomApplicationData("Microsoft Word", "Weekly", monday))
			{
				rows += item.UserName + " " + item.Value + ";";
			}
			Assert.Equal("alice(PC1) 1:10;bob(PC2) 0:30;", rows);
		}

		[Fact]
		public void InternetActivityIsSummedPerDomain()
		{
			string rows = "";
			foreach (StatisticsIEActivity item in logManager.GetMonthlyIEActivityData("alice(PC1)", november))
			{
				rows += item.Domain + " " + item.Value + ";";
			}
			Assert.Equal("news.example.org 0:30;www.example.com 0:20;", rows);
		}

		[Fact]
		public void ActivityReportHasARowPerProgramAndTheIdleTime()
		{
			string rows = "";
			foreach (StatisticsActivityReport item in ReportManager.GetActivityReportData("alice(PC1)", monday, "Weekly Aggregated Activity", "Column 3D", "Hours"))
			{
				rows += item.ApplicationName + " " + item.Value + ";";
			}
			Assert.Equal("Microsoft Word 1:10;Internet Explorer 0:50;Microsoft Excel 0:30;Notepad 0:40;Idle Time 1:00;", rows);
		}

		[Fact]
		public void OnDaysReportHasTheValueOfEachWeekday()
		{
			string rows = "";
			foreach (StatisticsActivityOnDaysReport item in ReportManager.GetActivityOnDaysReportData("alice(PC1)", monday, "Weekly Activity On Days", "MS Line", "Percentage"))
			{
				rows += string.Join(" ", item.ApplicationName, item.ValueMon, item.ValueTue, item.ValueSat) + ";";
			}
			Assert.Contains("Microsoft Word 46.7 0 0;", rows);
			Assert.Contains("Microsoft Excel 0 50 0;", rows);
			Assert.Contains("Notepad 0 0 100;", rows);
		}

		[Fact]
		public void OnWeeksReportHasTheValueOfEachWeek()
		{
			string rows = "";
			foreach (StatisticsActivityOnWeeksReport item in ReportManager.GetActivityOnWeeksReportData("alice(PC1)", november, "Monthly Activity On Weeks", "MS Line", "Hours"))
			{
				rows += string.Join(" ", item.ApplicationName, item.ValueWeek1, item.ValueWeek2, item.ValueWeek5) + ";";
			}
			Assert.Contains("Notepad 0:40 0:00 1:00;", rows);
			// the monthly type, as ReportManager passes it, loads the month's weeks
			Assert.Equal(ReportRules.GetActivityOnWeeksReportData("alice(PC1)", november, StatisticsType.Monthly, StatisticsViewType.MSLine, YAxisValue.Hours).Count,
				ReportManager.GetActivityOnWeeksReportData("alice(PC1)", november, "Monthly Activity On Weeks", "MS Line", "Hours").Count);
			StatisticsActivityOnWeeksReport idle = (StatisticsActivityOnWeeksReport)ReportRules.GetIdleTimeOnWeeksReportData("alice(PC1)", november, StatisticsType.Monthly, StatisticsViewType.Line, YAxisValue.Percentage)[0];
			Assert.Equal("12 0", idle.ValueWeek1 + " " + idle.ValueWeek5);
		}

		[Fact]
		public void SortingByHitsLeavesTheCallersListsWhole()
		{
			System.Collections.ArrayList apps = new System.Collections.ArrayList { "Word", "Excel" }, hits = new System.Collections.ArrayList { 10, 30 };
			LogData log = new LogData(apps, hits, 40, 0F, "", "", "");
			log.SortByHits(true);
			Assert.Equal(new object[] { "Excel", "Word" }, log.arrApplications.ToArray());
			Assert.Equal(new object[] { "Word", "Excel" }, apps.ToArray());
			Assert.Equal(new object[] { 10, 30 }, hits.ToArray());
		}

		[Fact]
		public void ComparisonReportHasBothUsersValues()
		{
			string rows = "";
			foreach (StatisticsCustomComparisonReport item in ReportManager.GetCustomComparisonReportData("alice(PC1)", "bob(PC2)", "Daily", monday, "MS Column", "Percentage"))
			{
				rows += string.Join(" ", item.ApplicationName, item.ValueUser1, item.ValueUser2) + ";";
			}
			Assert.Equal("Microsoft Word 46.7 50;Internet Explorer 33.3 0;idle 20 50;", rows);
		}

		[Fact]
		public void ProcessedLogGivesTheChartOfItsRawLog()
		{
			string dir = Path.Combine(SystemFramework.ApplicationConfiguration.LogDirectory, "bob(PC2)");
			DataAccess.Statistics.LogDAL.GenerateProcessedLog(dir, "log_2026_11_02.xml");
			Assert.Equal(logManager.GetDailyChartXml("bob(PC2)", monday, "Daily Activity Chart", "Column 3D", "Percentage"),
				LogRules.CreateActivityChartXmlFromPLog(Path.Combine(dir, "plog_2026_11_02.xml")));
			Assert.Equal(new string[] { "11/2/2026" }, Strings(logManager.GetLogDaysForUser("bob(PC2)")));
		}
	}
}
