using System;
using System.Collections;
using Common;
using Common.Data;

namespace DataAccess.Statistics
{
	/// <summary>
	/// The log data of one day; the day is a Common.Utils.DateTime.GetStringFromDateTime string.
	/// </summary>
	public class LogDailyDAL
	{
		public static LogData GetDailyLogData(string userName, string dateTime)
		{
			System.DateTime day = Common.Utils.DateTime.GetDateTimeFromString(dateTime);
			return GetPeriodLogData(userName, day, day);
		}

		public static StatisticsIEActivityCollection GetDailyIELogData(string userName, string dateTime)
		{
			System.DateTime day = Common.Utils.DateTime.GetDateTimeFromString(dateTime);
			return GetIELogData(LogDAL.ReadLogs(userName, day, day, true, true));
		}

		/// <summary>
		/// The summed log data of the days from dtStart to dtEnd; throws when none has a log.
		/// </summary>
		public static LogData GetPeriodLogData(string userName, System.DateTime dtStart, System.DateTime dtEnd)
		{
			ArrayList logs = LogDAL.ReadLogs(userName, dtStart, dtEnd, true, true);
			if (logs.Count == 0)
			{
				throw new ApplicationException(TalvivexExceptions.TALVIVEX_EXCEPTION_STATISTICS_LOG_FILE_DOES_NOT_EXIST);
			}
			return LogDAL.GetLogData(logs);
		}

		/// <summary>
		/// The browsing time per domain (the host part of the URLs), as "h:mm".
		/// </summary>
		public static StatisticsIEActivityCollection GetIELogData(ArrayList logs)
		{
			Hashtable minutes = new Hashtable();
			foreach (DayLog log in logs)
			{
				foreach (System.Xml.XmlElement record in log.Root.GetElementsByTagName(Constants.XML_LOG_TAGNAME_ONLINE_LOG))
				{
					string url = record.GetAttribute(Constants.XML_LOG_ATTNAME_URL);
					string domain = url.Substring(url.IndexOf("://") < 0 ? 0 : url.IndexOf("://") + 3).Split('/')[0];
					minutes[domain] = (minutes[domain] == null ? 0 : (float)minutes[domain]) + LogDAL.GetMinutes(record);
				}
			}
			StatisticsIEActivityCollection list = new StatisticsIEActivityCollection();
			foreach (DictionaryEntry entry in minutes)
			{
				StatisticsIEActivity item = new StatisticsIEActivity();
				item.Domain = entry.Key.ToString();
				item.Value = Common.Utils.DateTime.GetChartTimeFromMinutes((float)entry.Value);
				list.Add(item);
			}
			list.Sort(StatisticsIEActivityCollection.IEActivityFields.Value, false);
			return list;
		}

		/// <summary>
		/// The multi-series line chart of the programs of some periods (one LogData each, empty
		/// lists for a period without logs): a category per period, a dataset per program.
		/// </summary>
		public static string CreateOnPeriodsChartXml(ArrayList periods, string[] categories, YAxisValue yValue)
		{
			LogData allData = GetAggregatedLogData(periods);
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			System.Xml.XmlElement graph = (System.Xml.XmlElement)doc.AppendChild(doc.CreateElement("graph"));
			graph.SetAttribute("bgcolor", StatisticsData.bgcolor);
			graph.SetAttribute("yaxisname", yValue.ToString());
			graph.SetAttribute("numberSuffix", yValue == YAxisValue.Percentage ? "%25" : "h");
			System.Xml.XmlElement categoriesElement = (System.Xml.XmlElement)graph.AppendChild(doc.CreateElement("categories"));
			foreach (string category in categories)
			{
				((System.Xml.XmlElement)categoriesElement.AppendChild(doc.CreateElement("category"))).SetAttribute("name", category);
			}
			for (int i = 0; i < allData.arrApplications.Count; i++)
			{
				string app = allData.arrApplications[i].ToString();
				System.Xml.XmlElement dataset = (System.Xml.XmlElement)graph.AppendChild(doc.CreateElement("dataset"));
				dataset.SetAttribute("seriesname", StatisticsData.GetApplicationName(app));
				dataset.SetAttribute("color", StatisticsData.GetStatisticsColor((StatisticsColors)(i % 11)).Replace("#", ""));
				foreach (LogData logData in periods)
				{
					((System.Xml.XmlElement)dataset.AppendChild(doc.CreateElement("set"))).SetAttribute("value", GetChartValue(logData, app, yValue));
				}
			}
			return doc.InnerXml.Replace("\"", "'");
		}

		/// <summary>
		/// The chart value of a program in the log data: its share of the hits in percent, or its
		/// share of the time in hours, to one decimal; 0 when the program is not there.
		/// </summary>
		public static string GetChartValue(LogData logData, string app, YAxisValue yValue)
		{
			int index = logData.arrApplications.IndexOf(app);
			double value = index < 0 ? 0 : yValue == YAxisValue.Percentage
				? Math.Round(100 * (int)logData.arrAppHits[index] / (float)logData.nTotalHits, 1)
				: Math.Round((int)logData.arrAppHits[index] * logData.nTotalTime / (float)logData.nTotalHits / 60, 1);
			return value.ToString().Replace(",", ".");
		}

		/// <summary>
		/// The programs of all the LogData with their summed hits and totals; the first start and
		/// file name, the last end.
		/// </summary>
		public static LogData GetAggregatedLogData(ArrayList arrLogData)
		{
			LogData sum = new LogData(new ArrayList(), new ArrayList(), 0, 0, string.Empty, string.Empty, string.Empty);
			foreach (LogData logData in arrLogData)
			{
				if (logData.arrApplications.Count == 0)
				{
					continue;
				}
				if (sum.strLogFileName == string.Empty)
				{
					sum.strLogFileName = logData.strLogFileName;
					sum.strStartTime = logData.strStartTime;
				}
				sum.strEndTime = logData.strEndTime;
				sum.nTotalHits += logData.nTotalHits;
				sum.nTotalTime += logData.nTotalTime;
				for (int i = 0; i < logData.arrApplications.Count; i++)
				{
					int index = sum.arrApplications.IndexOf(logData.arrApplications[i]);
					if (index < 0)
					{
						sum.arrApplications.Add(logData.arrApplications[i]);
						sum.arrAppHits.Add(logData.arrAppHits[i]);
					}
					else
					{
						sum.arrAppHits[index] = (int)sum.arrAppHits[index] + (int)logData.arrAppHits[i];
					}
				}
			}
			return sum;
		}
	}
}
