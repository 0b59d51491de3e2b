/*
 * Turns application-usage log data into chart rows for a single user's activity, idle time,
 * per-weekday and per-week breakdowns, and a two-user comparison. Each LogData carries parallel
 * lists, arrApplications and arrAppHits, where the hit count sits at the same index as its
 * application key. A value is either a percentage of nTotalHits or a share of nTotalTime in
 * proportion to hits, divided by 60 and formatted by GetChartTime. Day breakdowns load data only
 * for Weekly requests and week breakdowns only for Monthly ones. Every call builds and returns a
 * new collection, with no shared state.
 */
using System;
using System.Collections;
using Common.Data;

namespace BusinessRules.Statistics
{
	/// <summary>
	/// Holds only static report builders, so callers never need an instance.
	/// </summary>
	public class ReportRules
	{
		public ReportRules()
		{
		}

		/// <summary>
		/// Adds one row per non-idle application in the period's log. Applications listed in
		/// StatisticsData.IdleApplications are folded into a single "Idle Time" row, added last.
		/// </summary>
		public static StatisticsActivityReportCollection GetActivityReportData(string userName, string dateTime, StatisticsType statisticsType, StatisticsViewType viewType, YAxisValue yValue){
			
			// Sum of hits over every application treated as idle; it decides whether the idle row
			// is emitted.
			int idleTotal = 0;
			StatisticsActivityReport objRReport;
			StatisticsActivityReportCollection objRRCollection = new StatisticsActivityReportCollection();
			LogData logData = new LogData();

			// Any other statisticsType leaves logData as the instance created above.
			switch(statisticsType){
				case StatisticsType.Daily:
					logData = DataAccess.Statistics.LogDailyDAL.GetDailyLogData(userName, dateTime);
					break;
				case StatisticsType.Weekly:
					logData = DataAccess.Statistics.LogWeeklyDAL.GetWeeklyLogData(userName, dateTime);
					break;
				case StatisticsType.Monthly:
					logData = DataAccess.Statistics.LogMonthlyDAL.GetMonthlyLogData(userName, dateTime);
					break;
			}

			foreach(string appName in logData.arrApplications)
			{
				// Idle applications get no row of their own; their hits go to idleTotal instead.
				if(!StatisticsData.IdleApplications.Contains(appName))
				{
					objRReport = new StatisticsActivityReport();
					objRReport.ApplicationName = StatisticsData.GetApplicationName(appName);
						
					switch(yValue){
						case YAxisValue.Percentage:
							// The hit count is read from arrAppHits at the application's own
							// index, multiplied by 100 as an int and then divided as float. For
							// example, 1 hit of 3 gives 33.333, rounded to 33.3. Any comma is
							// replaced by a period, so a culture that writes "33,3" still yields
							// "33.3".
							objRReport.Value = System.Math.Round((float)(100 * (int)logData.arrAppHits[logData.arrApplications.IndexOf(appName)]) / logData.nTotalHits, 1).ToString().Replace(",",".");
							break;
						case YAxisValue.Hours:
							// Scales total time by this application's hit share. For example, 30
							// of 120 hits with nTotalTime 480 gives 30*480/120 = 120, and 120/60 =
							// 2 goes to GetChartTime.
							objRReport.Value = Common.Utils.DateTime.GetChartTime((((int)logData.arrAppHits[logData.arrApplications.IndexOf(appName)] * logData.nTotalTime) / (float)logData.nTotalHits) / 60F);
							break;
					}
					objRRCollection.Add(objRReport);
				}
				else
				{
					idleTotal += (int)logData.arrAppHits[logData.arrApplications.IndexOf(appName)];
				}
			}

			// Without idle hits no idle row is added, so the result may hold only application
			// rows, or none at all.
			if(idleTotal > 0)
			{
				objRReport = new StatisticsActivityReport();
				objRReport.ApplicationName = "Idle Time";
						
				switch(yValue){
					case YAxisValue.Percentage:
						// Same percentage rule as the per-application rows, applied to the summed
						// idle hits.
						objRReport.Value = System.Math.Round((float)(100 * idleTotal) / logData.nTotalHits, 1).ToString().Replace(",",".");
						break;
					case YAxisValue.Hours:
						objRReport.Value = Common.Utils.DateTime.GetChartTime(((idleTotal * logData.nTotalTime) / (float)logData.nTotalHits) / 60F);
						break;
				}
				objRRCollection.Add(objRReport);
			}

			return objRRCollection;
		}

		/// <summary>
		/// Builds one row per application found in the week's aggregated log. Each row has a value
		/// per weekday taken from that day's own log.
		/// </summary>
		public static StatisticsActivityOnDaysReportCollection GetActivityOnDaysReportData(string userName, string dateTime, StatisticsType statisticsType, StatisticsViewType viewType, YAxisValue yValue)
		{
			string appDayValue = "0";
			int appPosition;
			StatisticsActivityOnDaysReportCollection objRAODRCollection = new StatisticsActivityOnDaysReportCollection();
			StatisticsActivityOnDaysReport objRAODReport;
			
			ArrayList arrWeeklyData = null;
	    
			// Empty application lists mean a non-Weekly request produces an empty collection.
			LogData wLogData = new LogData(new ArrayList(), new ArrayList(), 0, 0F, "", "", "");
			if(statisticsType == StatisticsType.Weekly)
			{
				// The list holds per-day LogData entries. The aggregate only decides which
				// applications get a row.
				arrWeeklyData = DataAccess.Statistics.LogWeeklyDAL.GetWeeklyActivityOnDaysProcessedData(userName, dateTime);
				wLogData = DataAccess.Statistics.LogWeeklyDAL.GetAggregatedLogData(arrWeeklyData);
			}

			foreach(string appName in wLogData.arrApplications)
			{
				objRAODReport = new StatisticsActivityOnDaysReport(yValue);
				
				objRAODReport.ApplicationName = StatisticsData.GetApplicationName(appName);

				// DayOfWeek numbers Sunday 0 through Saturday 6. With WEEKDAYS at 7, appDay 1 to 6
				// matches Monday to Saturday and appDay 7 wraps to 0, Sunday.
				for(int appDay=1; appDay<=Common.Constants.WEEKDAYS; appDay++)
				{
					// Every day's log is rescanned for each appDay, and only logs whose date falls
					// on that weekday are used.
					foreach(LogData logData in arrWeeklyData)
					{
						// The file name up to its first '.' is split on '_', and fields 1, 2 and 3
						// are read as year, month and day, as in name_YYYY_MM_DD.ext. A name
						// without these numeric fields makes int.Parse or the DateTime constructor
						// throw.
						string[] arrLogDate = logData.strLogFileName.Split('.')[0].Split('_');
						DateTime logDate = new DateTime(int.Parse(arrLogDate[1]),int.Parse(arrLogDate[2]),int.Parse(arrLogDate[3]));

						if(appDay % Common.Constants.WEEKDAYS == (int)logDate.DayOfWeek)
						{							
							appPosition = logData.arrApplications.IndexOf(appName);
							
							// An application absent from that day's log resets appDayValue to zero
							// text. The continue then skips the assignment, so that weekday field
							// keeps the value set by the report's constructor.
							if(appPosition < 0)
							{
								switch(yValue){
									case YAxisValue.Percentage:
										appDayValue = "0";
										break;
									case YAxisValue.Hours:
										appDayValue = "0:00";
										break;
								}
								continue;
							}
							
							switch(yValue)
							{
								case YAxisValue.Percentage:
									// Percentages use the day's own hit total, so each column
									// shows the application's share within that day.
									appDayValue = System.Math.Round((float)(100 * (int)logData.arrAppHits[appPosition]) / logData.nTotalHits, 1).ToString().Replace(",",".");
									break;
								case YAxisValue.Hours:
									appDayValue = Common.Utils.DateTime.GetChartTime(((int)logData.arrAppHits[appPosition] * logData.nTotalTime) / (float)logData.nTotalHits / 60F);
									break;
							}

							// If two logs fall on the same weekday, the later one in the list
							// overwrites the field.
							switch(logDate.DayOfWeek)
							{
								case System.DayOfWeek.Monday:
									objRAODReport.ValueMon = appDayValue;
									break;
								case System.DayOfWeek.Tuesday:
									objRAODReport.ValueTue = appDayValue;
									break;
								case System.DayOfWeek.Wednesday:
									objRAODReport.ValueWen = appDayValue;
									break;
								case System.DayOfWeek.Thursday:
									objRAODReport.ValueTh = appDayValue;
									break;
								case System.DayOfWeek.Friday:
									objRAODReport.ValueFri = appDayValue;
									break;
								case System.DayOfWeek.Saturday:
									objRAODReport.ValueSat = appDayValue;
									break;
								case System.DayOfWeek.Sunday:
									objRAODReport.ValueSun = appDayValue;
									break;
							}
						}
					}
				}
				// A row is added even if the application had no matching day in any log.
				objRAODRCollection.Add(objRAODReport);
			}

			return objRAODRCollection;
		}

		/// <summary>
		/// Produces a single weekday row for the "idle" application key, using the same date
		/// parsing and value rules as the per-application day report.
		/// </summary>
		public static StatisticsActivityOnDaysReportCollection GetIdleTimeOnDaysReportData(string userName, string dateTime, StatisticsType statisticsType, StatisticsViewType viewType, YAxisValue yValue)
		{
			string appDayValue = "0";
			int appPosition;
			StatisticsActivityOnDaysReportCollection objRIODRCollection = new StatisticsActivityOnDaysReportCollection();
			StatisticsActivityOnDaysReport objRAODReport;
			
			ArrayList arrWeeklyData = null;
	    
			LogData wLogData = new LogData();
			// The day loop below walks arrWeeklyData, which is filled only for Weekly requests.
			if(statisticsType == StatisticsType.Weekly)
			{
				arrWeeklyData = DataAccess.Statistics.LogWeeklyDAL.GetWeeklyActivityOnDaysProcessedData(userName, dateTime);
				wLogData = DataAccess.Statistics.LogWeeklyDAL.GetAggregatedLogData(arrWeeklyData);
			}
			
			// Only one row is built, because idle time is tracked under the one "idle" key.
			objRAODReport = new StatisticsActivityOnDaysReport(yValue);
				
			objRAODReport.ApplicationName = StatisticsData.GetApplicationName("idle");

			for(int appDay=1; appDay<=Common.Constants.WEEKDAYS; appDay++)
			{
				foreach(LogData logData in arrWeeklyData)
				{
					string[] arrLogDate = logData.strLogFileName.Split('.')[0].Split('_');
					DateTime logDate = new DateTime(int.Parse(arrLogDate[1]),int.Parse(arrLogDate[2]),int.Parse(arrLogDate[3]));

					if(appDay % Common.Constants.WEEKDAYS == (int)logDate.DayOfWeek)
					{							
						// Each day's log is searched for the literal "idle" key rather than the
						// IdleApplications list.
						appPosition = logData.arrApplications.IndexOf("idle");
							
						if(appPosition < 0)
						{
							switch(yValue)
							{
								case YAxisValue.Percentage:
									appDayValue = "0";
									break;
								case YAxisValue.Hours:
									appDayValue = "0:00";
									break;
							}
							continue;
						}
							
						switch(yValue)
						{
							case YAxisValue.Percentage:
								appDayValue = System.Math.Round((float)(100 * (int)logData.arrAppHits[appPosition]) / logData.nTotalHits, 1).ToString().Replace(",",".");
								break;
							case YAxisValue.Hours:
								appDayValue = Common.Utils.DateTime.GetChartTime(((int)logData.arrAppHits[appPosition] * logData.nTotalTime) / (float)logData.nTotalHits / 60F);
								break;
						}

						// As in the per-application version, a later log on the same weekday
						// overwrites an earlier one.
						switch(logDate.DayOfWeek)
						{
							case System.DayOfWeek.Monday:
								objRAODReport.ValueMon = appDayValue;
								break;
							case System.DayOfWeek.Tuesday:
								objRAODReport.ValueTue = appDayValue;
								break;
							case System.DayOfWeek.Wednesday:
								objRAODReport.ValueWen = appDayValue;
								break;
							case System.DayOfWeek.Thursday:
								objRAODReport.ValueTh = appDayValue;
								break;
							case System.DayOfWeek.Friday:
								objRAODReport.ValueFri = appDayValue;
								break;
							case System.DayOfWeek.Saturday:
								objRAODReport.ValueSat = appDayValue;
								break;
							case System.DayOfWeek.Sunday:
								objRAODReport.ValueSun = appDayValue;
								break;
						}
					}
				}
			}
			objRIODRCollection.Add(objRAODReport);

			return objRIODRCollection;
		}

		/// <summary>
		/// Builds one row per application in the month's aggregated log, with up to five week
		/// columns. Each value comes from the weekly LogData at that position in the month list.
		/// </summary>
		public static StatisticsActivityOnWeeksReportCollection GetActivityOnWeeksReportData(string userName, string dateTime, StatisticsType statisticsType, StatisticsViewType viewType, YAxisValue yValue)
		{
			string appWeekValue = "0";
			int appPosition;
			StatisticsActivityOnWeeksReportCollection objRAOWRCollection = new StatisticsActivityOnWeeksReportCollection();
			StatisticsActivityOnWeeksReport objRAOWReport;

			ArrayList arrMonthlyData = null;

			// Empty lists make non-Monthly requests return an empty collection.
			LogData mLogData = new LogData(new ArrayList(), new ArrayList(), 0, 0F, "", "", "");
			if(statisticsType == StatisticsType.Monthly)
			{
				arrMonthlyData = DataAccess.Statistics.LogMonthlyDAL.GetMonthlyActivityOnWeeksProcessedData(userName, dateTime);
				mLogData = DataAccess.Statistics.LogMonthlyDAL.GetAggregatedLogData(arrMonthlyData);
			}

			foreach(string appName in mLogData.arrApplications)
			{
				objRAOWReport = new StatisticsActivityOnWeeksReport(yValue);
				objRAOWReport.ApplicationName = StatisticsData.GetApplicationName(appName);

				// Indexes 0 to 4 require the month list to hold at least five entries. With fewer,
				// the ArrayList indexer throws ArgumentOutOfRangeException.
				for(int appWeek=0; appWeek < 5; appWeek++)
				{
					LogData weekLogData = (LogData)arrMonthlyData[appWeek];

					appPosition = weekLogData.arrApplications.IndexOf(appName);

					// A missing application skips the assignment, so that week's field keeps its
					// constructor value.
					if(appPosition < 0)
					{
						switch(yValue)
						{
							case YAxisValue.Percentage:
								appWeekValue = "0";
								break;
							case YAxisValue.Hours:
								appWeekValue = "0:00";
								break;
						}
						continue;
					}
							
					switch(yValue)
					{
						case YAxisValue.Percentage:
							// Casting 100 to float first makes the multiplication float. The
							// divisor is that week's own hit total.
							appWeekValue = System.Math.Round(((float)100 * (int)((LogData)arrMonthlyData[appWeek]).arrAppHits[appPosition]) / ((LogData)arrMonthlyData[appWeek]).nTotalHits, 1).ToString().Replace(",",".");
							break;
						case YAxisValue.Hours:
							appWeekValue = Common.Utils.DateTime.GetChartTime((((int)((LogData)arrMonthlyData[appWeek]).arrAppHits[appPosition] * ((LogData)arrMonthlyData[appWeek]).nTotalTime) / (float)((LogData)arrMonthlyData[appWeek]).nTotalHits) / 60F);
							break;
					}

					// The list position picks the column: entry 0 becomes ValueWeek1 and entry 4
					// becomes ValueWeek5.
					switch(appWeek){
						case 0:
							objRAOWReport.ValueWeek1 = appWeekValue;
							break;
						case 1:
							objRAOWReport.ValueWeek2 = appWeekValue;
							break;
						case 2:
							objRAOWReport.ValueWeek3 = appWeekValue;
							break;
						case 3:
							objRAOWReport.ValueWeek4 = appWeekValue;
							break;
						case 4:
							objRAOWReport.ValueWeek5 = appWeekValue;
							break;
					}
				}
				objRAOWRCollection.Add(objRAOWReport);
			}

			return objRAOWRCollection;
		}

		/// <summary>
		/// Builds a single row tracking the "idle" key across the first five weekly entries of the
		/// month, with the same column mapping as the per-application week report.
		/// </summary>
		public static StatisticsActivityOnWeeksReportCollection GetIdleTimeOnWeeksReportData(string userName, string dateTime, StatisticsType statisticsType, StatisticsViewType viewType, YAxisValue yValue)
		{
			string appWeekValue = "0";
			int appPosition;
			StatisticsActivityOnWeeksReportCollection objRIOWRCollection = new StatisticsActivityOnWeeksReportCollection();
			StatisticsActivityOnWeeksReport objRAOWReport;

			ArrayList arrMonthlyData = null;

			LogData mLogData = new LogData();
			// The week loop indexes arrMonthlyData, which is filled only for Monthly requests.
			if(statisticsType == StatisticsType.Monthly)
			{
				arrMonthlyData = DataAccess.Statistics.LogMonthlyDAL.GetMonthlyActivityOnWeeksProcessedData(userName, dateTime);
				mLogData = DataAccess.Statistics.LogMonthlyDAL.GetAggregatedLogData(arrMonthlyData);
			}

			objRAOWReport = new StatisticsActivityOnWeeksReport(yValue);
			objRAOWReport.ApplicationName = StatisticsData.GetApplicationName("idle");

			for(int appWeek=0; appWeek < 5; appWeek++)
			{
				LogData weekLogData = (LogData)arrMonthlyData[appWeek];

				// The idle share is computed from the "idle" entry of each week's log.
				appPosition = weekLogData.arrApplications.IndexOf("idle");

				if(appPosition < 0)
				{
					switch(yValue)
					{
						case YAxisValue.Percentage:
							appWeekValue = "0";
							break;
						case YAxisValue.Hours:
							appWeekValue = "0:00";
							break;
					}
					continue;
				}

				switch(yValue)
				{
					case YAxisValue.Percentage:
						// Percentage of that week's hits; a comma separator is normalised to a
						// period.
						appWeekValue = System.Math.Round(((float)100 * (int)((LogData)arrMonthlyData[appWeek]).arrAppHits[appPosition]) / ((LogData)arrMonthlyData[appWeek]).nTotalHits, 1).ToString().Replace(",",".");
						break;
					case YAxisValue.Hours:
						appWeekValue = Common.Utils.DateTime.GetChartTime((((int)((LogData)arrMonthlyData[appWeek]).arrAppHits[appPosition] * ((LogData)arrMonthlyData[appWeek]).nTotalTime) / (float)((LogData)arrMonthlyData[appWeek]).nTotalHits) / 60F);
						break;
				}

				switch(appWeek){
					case 0:
						objRAOWReport.ValueWeek1 = appWeekValue;
						break;
					case 1:
						objRAOWReport.ValueWeek2 = appWeekValue;
						break;
					case 2:
						objRAOWReport.ValueWeek3 = appWeekValue;
						break;
					case 3:
						objRAOWReport.ValueWeek4 = appWeekValue;
						break;
					case 4:
						objRAOWReport.ValueWeek5 = appWeekValue;
						break;
				}
			}
			// Only one row is returned, whatever the number of weeks found.
			objRIOWRCollection.Add(objRAOWReport);

			return objRIOWRCollection;
		}

		/// <summary>
		/// Rows follow the first user's applications for the chosen period. The second user's value
		/// for each application is looked up by name.
		/// </summary>
		public static StatisticsCustomComparisonReportCollection GetCustomComparisonReportData(string userName1, string userName2, string comparisonType, string strDWM, StatisticsViewType viewType, YAxisValue yValue)
		{
			// The comparison type arrives as text and is converted before choosing the data-access
			// class.
			StatisticsType sType = StatisticsData.GetStatisticsTypeFromString(comparisonType);

			StatisticsCustomComparisonReportCollection objRCCRCollection = new StatisticsCustomComparisonReportCollection();
			StatisticsCustomComparisonReport objCCReport;

			LogData log1 = new LogData();
			LogData log2 = new LogData();

			switch(sType)
			{
				case StatisticsType.Daily:
					log1 = DataAccess.Statistics.LogDailyDAL.GetDailyLogData(userName1, strDWM);
					// Only the second user's load is guarded. If it fails, log2 is left with an
					// empty application list, so every row shows zero for that user, while a
					// failure for the first user propagates.
					try{
					log2 = DataAccess.Statistics.LogDailyDAL.GetDailyLogData(userName2, strDWM);
					}
					catch{
						log2.arrApplications = new ArrayList();
					}
					break;
				case StatisticsType.Weekly:
					log1 = DataAccess.Statistics.LogWeeklyDAL.GetWeeklyLogData(userName1, strDWM);
					try{
						log2 = DataAccess.Statistics.LogWeeklyDAL.GetWeeklyLogData(userName2, strDWM);
					}
					catch{
						log2.arrApplications = new ArrayList();
					}
					break;
				case StatisticsType.Monthly:
					log1 = DataAccess.Statistics.LogMonthlyDAL.GetMonthlyLogData(userName1, strDWM);
					try{
						log2 = DataAccess.Statistics.LogMonthlyDAL.GetMonthlyLogData(userName2, strDWM);
					}
					catch{
						log2.arrApplications = new ArrayList();
					}
					break;
			}
			
			int appPosition;
			
			foreach (string appName in log1.arrApplications)
			{
				// IndexOf returns the first matching position, so the hit count comes from
				// arrAppHits at that index.
				appPosition = log1.arrApplications.IndexOf(appName);
				objCCReport = new StatisticsCustomComparisonReport();				
				objCCReport.ApplicationName = StatisticsData.GetApplicationName(appName);

				switch(yValue)
				{
					case YAxisValue.Percentage:
						// Percentage of the first user's total hits, rounded to one decimal with a
						// period separator.
						objCCReport.ValueUser1 = System.Math.Round((float)(100 * (int)log1.arrAppHits[appPosition]) / log1.nTotalHits , 1).ToString().Replace(",",".");
						break;
					case YAxisValue.Hours:
						objCCReport.ValueUser1 = Common.Utils.DateTime.GetChartTime(((int)log1.arrAppHits[appPosition] * log1.nTotalTime) / (float)log1.nTotalHits / 60F);
						break;
				}

				// The second user's position is found by application key, because the two logs may
				// list applications in different orders.
				appPosition = log2.arrApplications.IndexOf(appName);
				
				// An application the second user never used gets the zero text for the chosen
				// axis. The row is still added so both series stay aligned.
				if(appPosition < 0)
				{
					switch(yValue)
					{
						case YAxisValue.Percentage:
							objCCReport.ValueUser2 = "0";
							break;
						case YAxisValue.Hours:
							objCCReport.ValueUser2 = "0:00";
							break;
					}
					objRCCRCollection.Add(objCCReport);
					continue;
				}

				switch(yValue)
				{
					case YAxisValue.Percentage:
						// Computed against the second user's own hit total, so the two values are
						// shares within each user's log.
						objCCReport.ValueUser2 = System.Math.Round((float)(100 * (int)log2.arrAppHits[appPosition]) / log2.nTotalHits , 1).ToString().Replace(",",".");
						break;
					case YAxisValue.Hours:
						objCCReport.ValueUser2 = Common.Utils.DateTime.GetChartTime(((int)log2.arrAppHits[appPosition] * log2.nTotalTime) / (float)log2.nTotalHits / 60F);
						break;
				}
				// Applications that only the second user has get no row, because iteration runs
				// over the first user's list.
				objRCCRCollection.Add(objCCReport);
			}
			return objRCCRCollection;
		}

	}
}
