using System.Collections;
using System.Xml;
using Common;
using Common.Data;

namespace DataAccess.Statistics
{
	/// <summary>
	/// Comparisons of two users, and of all users for one program, over a day, a week or a month.
	/// </summary>
	public class LogCustomDAL
	{
		/// <summary>
		/// The two-series column chart: a category per program of user 1, a dataset per user (0
		/// where user 2 lacks the program).
		/// </summary>
		public static string CreateCustomUserComparisonChartXml(string userName1, LogData logData1, string userName2, LogData logData2, YAxisValue yValue)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement graph = (XmlElement)doc.AppendChild(doc.CreateElement("graph"));
			graph.SetAttribute("bgcolor", StatisticsData.bgcolor);
			graph.SetAttribute("xaxisname", "Application");
			graph.SetAttribute("yaxisname", yValue.ToString());
			graph.SetAttribute("numberSuffix", yValue == YAxisValue.Percentage ? "%25" : "h");
			XmlElement categories = (XmlElement)graph.AppendChild(doc.CreateElement("categories"));
			foreach (string app in logData1.arrApplications)
			{
				((XmlElement)categories.AppendChild(doc.CreateElement("category"))).SetAttribute("name", StatisticsData.GetApplicationName(app));
			}
			string[] users = new string[] { userName1, userName2 };
			LogData[] logs = new LogData[] { logData1, logData2 };
			for (int u = 0; u < 2; u++)
			{
				XmlElement dataset = (XmlElement)graph.AppendChild(doc.CreateElement("dataset"));
				dataset.SetAttribute("seriesname", users[u]);
				dataset.SetAttribute("color", StatisticsData.GetStatisticsColor((StatisticsColors)(u * 7)).Replace("#", ""));
				foreach (string app in logData1.arrApplications)
				{
					((XmlElement)dataset.AppendChild(doc.CreateElement("set"))).SetAttribute("value", LogDailyDAL.GetChartValue(logs[u], app, yValue));
				}
			}
			return doc.InnerXml.Replace("\"", "'");
		}

		/// <summary>
		/// One row per user who used the program (raw or display name) in the period, with the
		/// time as "h:mm".
		/// </summary>
		public static StatisticsCustomApplicationCollection GetCustomApplicationData(string strAppName, string comparisonType, string strDWM)
		{
			System.DateTime start = Common.Utils.DateTime.GetDateTimeFromString(strDWM).Date;
			System.DateTime end = start;
			switch (StatisticsData.GetStatisticsTypeFromString(comparisonType))
			{
				case StatisticsType.Weekly:
					start = Common.Utils.DateTime.GetFirstDayOfTheWeek(start);
					end = start.AddDays(6);
					break;
				case StatisticsType.Monthly:
					start = start.AddDays(1 - start.Day);
					end = start.AddMonths(1).AddDays(-1);
					break;
			}
			StatisticsCustomApplicationCollection list = new StatisticsCustomApplicationCollection();
			foreach (string user in new LogDAL().GetAllUsers())
			{
				float minutes = 0;
				bool used = false;
				foreach (DayLog log in LogDAL.ReadLogs(user, start, end, true, true))
				{
					foreach (XmlElement app in log.Root.GetElementsByTagName(Constants.XML_LOG_TAGNAME_APP_LOG))
					{
						string name = app.GetAttribute(Constants.XML_LOG_ATTNAME_APP);
						if (name == strAppName || StatisticsData.GetApplicationName(name) == strAppName)
						{
							used = true;
							minutes += LogDAL.GetMinutes(app);
						}
					}
				}
				if (used)
				{
					StatisticsCustomApplication item = new StatisticsCustomApplication();
					item.UserName = user;
					item.Value = Common.Utils.DateTime.GetChartTimeFromMinutes(minutes);
					list.Add(item);
				}
			}
			return list;
		}
	}
}
