using System;
using System.Collections;
using System.Collections.Specialized;
using DataAccess.Statistics;
using Common.Data;

namespace BusinessFacade.Statistics
{
	/// <summary>
	/// Summary description for LogManager.
	/// </summary>
	public class LogManager
	{
		private LogDAL logDAL;

		public LogManager()
		{
			logDAL = new LogDAL();
		}

		public StringCollection GetAllUsers()
		{
			return logDAL.GetAllUsers();
		}

		public ArrayList GetAllUsersData()
		{
			return logDAL.GetAllUsersData();
		}

		public StringCollection GetLogDaysForUser(string userName)
		{
			return logDAL.GetLogDaysForUser(userName);
		}

		public StringCollection GetLogWeeksForUser(string userName)
		{
			return logDAL.GetLogWeeksForUser(userName);
		}

		public StringCollection GetLogMonthsForUser(string userName)
		{
			return logDAL.GetLogMonthsForUser(userName);
		}

		public StringCollection GetLogDaysForApplication()
		{
			return logDAL.GetLogDaysForApplication();
		}

		public StringCollection GetLogWeeksForApplication()
		{
			return logDAL.GetLogWeeksForApplication();
		}

		public StringCollection GetLogMonthsForApplication()
		{
			return logDAL.GetLogMonthsForApplication();
		}

		/// <summary>
		/// Always returns null; no log data is read.
		/// </summary>
		public ArrayList GetAllUsersLog()
		{
			return null;
		}

		/// <summary>
		/// The chart type string picks the rules method. Any type other than DailyActivity returns
		/// null, and then viewType and yValue are never parsed. For a matching type, viewType is
		/// converted first and then yValue goes through Enum.Parse. That parse is case-sensitive
		/// and throws on a null or unknown name, so callers must pass an exact YAxisValue member
		/// name.
		/// </summary>
		public string GetDailyChartXml(string userName, string dateTime, string statisicsType, string viewType, string yValue)
		{
			switch (StatisticsData.GetChartTypeFromString(statisicsType))
			{
				case StatisticsChartType.DailyActivityChart:
					return BusinessRules.Statistics.LogDailyRules.GetDailyActivityChartXml(
						userName, dateTime, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				default:
					return null;
			}
		}

		/// <summary>
		/// Only the three weekly chart types are handled; any other type returns null. The week
		/// string is passed through unparsed, so its format is whatever LogWeeklyRules accepts.
		/// </summary>
		public string GetWeeklyChartXml(string userName, string strWeek, string statisicsType, string viewType, string yValue)
		{
			switch (StatisticsData.GetChartTypeFromString(statisicsType))
			{
				case StatisticsChartType.WeeklyActivityChartAggregate:
					return BusinessRules.Statistics.LogWeeklyRules.GetWeeklyActivityChartXml(
						userName, strWeek, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				case StatisticsChartType.WeeklyActivityChartOnDays:
					return BusinessRules.Statistics.LogWeeklyRules.GetWeeklyActivityOnDaysChartXml(
						userName, strWeek, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				case StatisticsChartType.WeeklyIdleTimeChart:
					return BusinessRules.Statistics.LogWeeklyRules.GetWeeklyIdleTimeChartXml(
						userName, strWeek, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				default:
					return null;
			}
		}

		/// <summary>
		/// Only the three monthly chart types are handled; any other type returns null. Enum.Parse
		/// on yValue throws for names that are not YAxisValue members.
		/// </summary>
		public string GetMonthlyChartXml(string userName, string strMonth, string statisicsType, string viewType, string yValue)
		{
			switch (StatisticsData.GetChartTypeFromString(statisicsType))
			{
				case StatisticsChartType.MontlyActivityChartAggregate:
					return BusinessRules.Statistics.LogMonthlyRules.GetMonthlyActivityChartXml(
						userName, strMonth, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				case StatisticsChartType.MontlyActivityChartOnWeeks:
					return BusinessRules.Statistics.LogMonthlyRules.GetMonthlyActivityOnWeeksChartXml(
						userName, strMonth, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				case StatisticsChartType.MontlyIdleTimeChart:
					return BusinessRules.Statistics.LogMonthlyRules.GetMonthlyIdleTimeChartXml(
						userName, strMonth, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
				default:
					return null;
			}
		}

		/// <summary>
		/// No chart type switch here, so comparisonType and strDWM reach LogCustomRules as given.
		/// An invalid yValue throws from Enum.Parse before that call is made.
		/// </summary>
		public string GetCustomChartXml(string userName1, string userName2, string comparisonType, string strDWM, string viewType, string yValue)
		{
			return BusinessRules.Statistics.LogCustomRules.GetCustomUserComparisonChartXml(
				userName1, userName2, comparisonType, strDWM, StatisticsData.GetViewTypeFromString(viewType), (YAxisValue)Enum.Parse(typeof(YAxisValue), yValue));
		}

		/// <summary>
		/// Goes straight to the data layer; no rules step sits between them.
		/// </summary>
		public StatisticsCustomApplicationCollection GetCustomApplicationData(string strAppName, string comparisonType, string strDWM)
		{
			return DataAccess.Statistics.LogCustomDAL.GetCustomApplicationData(
				strAppName, comparisonType, strDWM);
		}

		public StatisticsIEActivityCollection GetDailyIEActivityData(string userName, string dateTime)
		{
			return DataAccess.Statistics.LogDailyDAL.GetDailyIELogData(
				userName, dateTime);
		}

		public StatisticsIEActivityCollection GetWeeklyIEActivityData(string userName, string dateTime)
		{
			return DataAccess.Statistics.LogWeeklyDAL.GetWeeklyIELogData(
				userName, dateTime);
		}

		public StatisticsIEActivityCollection GetMonthlyIEActivityData(string userName, string dateTime)
		{
			return DataAccess.Statistics.LogMonthlyDAL.GetMonthlyIELogData(
				userName, dateTime);
		}


		public void Test()
		{
			DataAccess.Statistics.LogDAL.GenerateProcessedLog(@"D:\Program Files\RalveLia\Logging\Administrator(WKS01)\", "log_2004_07_23.xml");
		}

		/// <summary>
		/// Produces the same result as the three-argument GetActivitySTDChartXML, since both call
		/// CreateActivitySFD with the same arguments.
		/// </summary>
		public string Test2(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return BusinessRules.Statistics.LogRules.CreateActivitySFD(
				dtStart, dtEnd, sUserName);
		}

		public string GetActivitySTDChartXML(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return BusinessRules.Statistics.LogRules.CreateActivitySFD(
				dtStart, dtEnd, sUserName);
		}

		public string GetActivitySTDChartXML(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			return BusinessRules.Statistics.LogRules.CreateActivitySFD(
				dtStart, dtEnd, sUserName, includeSat, includeSun);
		}

        /// <summary>
        /// Uses the separate overtime rules method. workStart and workEnd are passed through
        /// without range checks.
        /// </summary>
        public string GetActivitySTDOvertimeChartXML(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
            return BusinessRules.Statistics.LogRules.CreateActivitySFDOvertime(
                dtStart, dtEnd, sUserName, includeSat, includeSun, workStart, workEnd);
		}

		public string GetActivitySWChartXML(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return BusinessRules.Statistics.LogRules.CreateActivitySW(
				dtStart, dtEnd, sUserName);
		}

		public string GetActivitySWChartXML(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			return BusinessRules.Statistics.LogRules.CreateActivitySW(
				dtStart, dtEnd, sUserName, includeSat, includeSun);
		}

        /// <summary>
        /// Unlike the five-argument overload, this one also passes the working-hours bounds to
        /// CreateActivitySW.
        /// </summary>
        public string GetActivitySWChartXML(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			return BusinessRules.Statistics.LogRules.CreateActivitySW(
				dtStart, dtEnd, sUserName, includeSat, includeSun, workStart, workEnd);
		}

		public string GetActivityAppChartXML(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return BusinessRules.Statistics.LogRules.CreateActivityApp(
				dtStart, dtEnd, sUserName);
		}

		public string GetActivityAppChartXML(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			return BusinessRules.Statistics.LogRules.CreateActivityApp(
				dtStart, dtEnd, sUserName, includeSat, includeSun);
		}

		public StatisticsActivityAppCollection GetActivityAppList(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			// This is a direct cast, so a returned object of any other type throws
			// InvalidCastException. A null result passes through as null.
			return (StatisticsActivityAppCollection) DataAccess.Statistics.LogDAL.GetAggLogDataApp(
				dtStart, dtEnd, sUserName);
		}

		public StatisticsActivityAppCollection GetActivityAppList(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			return (StatisticsActivityAppCollection) DataAccess.Statistics.LogDAL.GetAggLogDataApp(
				dtStart, dtEnd, sUserName, includeSat, includeSun);
		}

		public StatisticsActivityAppCollection GetActivityAppList(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			return (StatisticsActivityAppCollection)DataAccess.Statistics.LogDAL.GetAggLogDataApp(
				dtStart, dtEnd, sUserName, includeSat, includeSun, workStart, workEnd);
		}

		public StatisticsActivityAppCollection GetActivityIEActivityList(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return (StatisticsActivityAppCollection) DataAccess.Statistics.LogDAL.GetAggLogDataIEActivity(
				dtStart, dtEnd, sUserName);
		}

		/// <summary>
		/// Passes 0 and 0 as work start and end, so this matches calling the seven-argument
		/// overload with workStart = 0 and workEnd = 0.
		/// </summary>
		public StatisticsActivityAppCollection GetActivityIEActivityList(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
            return (StatisticsActivityAppCollection)DataAccess.Statistics.LogDAL.GetAggLogDataIEActivity(
                dtStart, dtEnd, sUserName, includeSat, includeSun, 0, 0);
		}

        public StatisticsActivityAppCollection GetActivityIEActivityList(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
        {
            return (StatisticsActivityAppCollection)DataAccess.Statistics.LogDAL.GetAggLogDataIEActivity(
                dtStart, dtEnd, sUserName, includeSat, includeSun, workStart, workEnd);
        }

		public StatisticsActivityAppCollection GetActivityMSActivityList(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return (StatisticsActivityAppCollection) DataAccess.Statistics.LogDAL.GetAggLogDataMSActivity(
				dtStart, dtEnd, sUserName);
		}

        /// <summary>
        /// As with the Internet Explorer list, 0 and 0 are supplied as work start and end.
        /// </summary>
        public StatisticsActivityAppCollection GetActivityMSActivityList(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
        {
            return (StatisticsActivityAppCollection)DataAccess.Statistics.LogDAL.GetAggLogDataMSActivity(
                dtStart, dtEnd, sUserName, includeSat, includeSun, 0, 0);
        }

        public StatisticsActivityAppCollection GetActivityMSActivityList(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
        {
            return (StatisticsActivityAppCollection)DataAccess.Statistics.LogDAL.GetAggLogDataMSActivity(
                dtStart, dtEnd, sUserName, includeSat, includeSun, workStart, workEnd);
        }

		public string GetActivityAppPerDayChartXML(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return BusinessRules.Statistics.LogRules.CreateActivityAppPerDay(
				dtStart, dtEnd, sUserName);
		}
		
		public string GetActivityAppPerDayChartXML(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			return BusinessRules.Statistics.LogRules.CreateActivityAppPerDay(
				dtStart, dtEnd, sUserName, includeSat, includeSun);
		}


		/// <summary>
		/// The averages come back as strings, already formatted by LogDAL. No parsing happens here.
		/// </summary>
		public void GetAggLogAverageData(DateTime dtStart, DateTime dtEnd, string sUserName, out string sAvActive, out string sAvIdle, out string sAvOnline)
		{
			LogDAL.GetAggLogAverageData(
				dtStart, dtEnd, sUserName, out sAvActive, out sAvIdle, out sAvOnline);
		}

		public void GetAggLogAverageData(DateTime dtStart, DateTime dtEnd, string sUserName, out string sAvActive, out string sAvIdle, out string sAvOnline, bool includeSat, bool includeSun)
		{
			LogDAL.GetAggLogAverageData(
				dtStart, dtEnd, sUserName, out sAvActive, out sAvIdle, out sAvOnline, includeSat, includeSun);
		}

        /// <summary>
        /// Calls a different LogDAL method from the other two overloads, and adds the sAvOvertime
        /// out value.
        /// </summary>
        public void GetAggLogAverageData(DateTime dtStart, DateTime dtEnd, string sUserName, out string sAvActive, out string sAvIdle, out string sAvOnline, out string sAvOvertime, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
            LogDAL.GetAggLogAverageDataOvertime(
                dtStart, dtEnd, sUserName, out sAvActive, out sAvIdle, out sAvOnline, out sAvOvertime, includeSat, includeSun, workStart, workEnd);
		}
		

		public StatisticsActivityUsersActivityCollection GetUsersActivity(DateTime dtStart, DateTime dtEnd)
		{
			return LogDAL.GetUsersActivity(
				dtStart, dtEnd);
		}

		public StatisticsActivityUsersActivityCollection GetUsersActivity(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun)
		{
			return LogDAL.GetUsersActivity(
				dtStart, dtEnd, includeSat, includeSun);
		}

        /// <summary>
        /// Equivalent to the rights overload with an empty rights string.
        /// </summary>
        public StatisticsActivityUsersActivityCollection GetUsersActivity(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun, int workStart, int workEnd)
        {
            return LogDAL.GetUsersActivity(
                dtStart, dtEnd, includeSat, includeSun, workStart, workEnd, string.Empty);
        }
    
	    public StatisticsActivityUsersActivityCollection GetUsersActivity(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun, int workStart, int workEnd, string strUserRights)
        {
            return LogDAL.GetUsersActivity(
                dtStart, dtEnd, includeSat, includeSun, workStart, workEnd, strUserRights);
        }

		/// <summary>
		/// Passes an empty rights string. Use the next overload to restrict the result by user
		/// rights.
		/// </summary>
		public StatisticsAttendanceCollection GetUsersAttendance(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd)
		{
            return LogDAL.GetUsersAttendance(
                dtStart, dtEnd, sUserName, includeSat, includeSun, workStart, workEnd, string.Empty);
		}
        public StatisticsAttendanceCollection GetUsersAttendance(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun, int workStart, int workEnd, string strUserRights)
        {
            return LogDAL.GetUsersAttendance(
                dtStart, dtEnd, sUserName, includeSat, includeSun, workStart, workEnd, strUserRights);
        }
    }
}
