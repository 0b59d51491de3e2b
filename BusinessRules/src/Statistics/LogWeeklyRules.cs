/*
 * Produces chart XML for one user's week, and the view type decides which chart, if any, is built.
 * Activity charts for column, pie, doughnut and area views reuse LogRules.CreateActivityChartXml
 * on the week's LogData. The per-day line chart comes ready-made from LogWeeklyDAL and is returned
 * only for MSLine. The idle-time chart is built here from per-day processed logs, with one set per
 * weekday.
 */
using System;
using System.Collections;
using System.Xml;
using Common.Data;
using DataAccess.Statistics;

namespace BusinessRules.Statistics
{
	public class LogWeeklyRules
	{
		/// <summary>
		/// MSLine and any view type not listed return null.
		/// </summary>
		public static string GetWeeklyActivityChartXml(string userName, string strWeek,
			StatisticsViewType viewType, YAxisValue yValue)
		{
			switch (viewType)
			{
				case StatisticsViewType.Column3D:
				case StatisticsViewType.Column2D:
				case StatisticsViewType.Pie3D:
				case StatisticsViewType.Pie2D:
				case StatisticsViewType.Doughnut:
				case StatisticsViewType.Area3D:
				case StatisticsViewType.Area2D:
					return GetWeeklyActivityChartXml(userName, strWeek, yValue);
				case StatisticsViewType.MSLine:
				default:
					return null;
			}
		}

		public static string GetWeeklyActivityChartXml(string userName, string strWeek, YAxisValue yValue)
		{
			return LogRules.CreateActivityChartXml(LogWeeklyDAL.GetWeeklyLogData(userName, strWeek), yValue);
		}

		public static string GetWeeklyActivityOnDaysChartXml(string userName, string strWeek,
			StatisticsViewType viewType, YAxisValue yValue)
		{
			// This chart exists only as a multi-series line, so every other view type returns
			// null.
			switch (viewType)
			{
				case StatisticsViewType.MSLine:
					return LogWeeklyDAL.GetWeeklyActivityOnDaysChartXml(userName, strWeek, yValue);
				default:
					return null;
			}
		}

		/// <summary>
		/// viewType is accepted but not used, so every view type gets the same idle-time chart.
		/// </summary>
		public static string GetWeeklyIdleTimeChartXml(string userName, string strWeek,
			StatisticsViewType viewType, YAxisValue yValue)
		{
			return CreateIdleTimeChartXml(LogWeeklyDAL.GetWeeklyActivityOnDaysProcessedData(userName, strWeek), yValue);
		}

		private static string CreateIdleTimeChartXml(ArrayList arrLogData, YAxisValue yValue)
		{
			DateTime pLogDate;
			string[] brokenDate;
			int idleIndex = 0;
			XmlDocument doc = new XmlDocument();
			XmlElement graphElement = doc.CreateElement("graph");
			XmlElement setElement;
			doc.AppendChild(graphElement);
			graphElement.SetAttribute("bgcolor", StatisticsData.bgcolor);
			graphElement.SetAttribute("legendboxbgcolor", StatisticsData.legendboxbgcolor);
			graphElement.SetAttribute("legendboxbrdrcolor", StatisticsData.legendboxbrdrcolor);			
			graphElement.SetAttribute("canvasbgcolor", StatisticsData.canvasbgcolor);			
			graphElement.SetAttribute("gridbgcolor", StatisticsData.gridbgcolor);			
			graphElement.SetAttribute("numdivlines", StatisticsData.numdivlines);			
			graphElement.SetAttribute("navbtncolor", StatisticsData.navbtncolor);			
			graphElement.SetAttribute("yaxisminvalue", "0");
			graphElement.SetAttribute("linethickness", "5");
			graphElement.SetAttribute("caption", "Weekly Idle Time");
			graphElement.SetAttribute("anchorbgColor", "f6303f");
			graphElement.SetAttribute("xaxisname", "Day");
			switch(yValue) 
			{
				case YAxisValue.Percentage:
					graphElement.SetAttribute("yaxisname", "Percentage");	
					graphElement.SetAttribute("numberSuffix", "%25"); // %25 because of decimal %
					graphElement.SetAttribute("yaxismaxvalue", "100");
					break;
				case YAxisValue.Hours:
					graphElement.SetAttribute("yaxisname", "Hours");	
					graphElement.SetAttribute("numberSuffix", "h");
					graphElement.SetAttribute("yaxismaxvalue", "170");
					break;						
			}
			// If WEEKDAYS is 7, i runs from 1 to 7 and i % 7 matches DayOfWeek Monday (1) through
			// Saturday (6) and then Sunday (0). Set names come from WeekDays at index i-1.
			for(int i=1;i<=Common.Constants.WEEKDAYS;i++)
			{
				setElement = doc.CreateElement("set");
				setElement.SetAttribute("name", ((WeekDays)(i-1)).ToString());
				setElement.SetAttribute("color", StatisticsData.GetStatisticsColor(StatisticsColors.H22K));
				graphElement.AppendChild(setElement);
				foreach (LogData logData in arrLogData)
				{
					brokenDate = logData.strLogFileName.Split('.')[0].Split('_');// pLogName_year_month_day.pLog
					pLogDate = new DateTime(int.Parse(brokenDate[1]),int.Parse(brokenDate[2]),int.Parse(brokenDate[3]));
					// When several logs fall on the same weekday, each one overwrites the value,
					// so the last matching log wins.
					if ((i%Common.Constants.WEEKDAYS) == (int)pLogDate.DayOfWeek)
					{
						// The lookup is for an application named exactly "idle". A log without it
						// sets the weekday to 0.
						idleIndex = logData.arrApplications.IndexOf("idle");
						if (idleIndex < 0)
						{
							setElement.SetAttribute("value", "0");
							continue;
						}
						else
							switch(yValue) 
						{
							case YAxisValue.Percentage:
								setElement.SetAttribute("value", Math.Round(100*(int)logData.arrAppHits[idleIndex]/(float)logData.nTotalHits, 
									1).ToString().Replace(",",".")); //Use "." instead os ","
								break;
							case YAxisValue.Hours:
								setElement.SetAttribute("value", Math.Round((int)logData.arrAppHits[idleIndex]*logData.nTotalTime/(float)logData.nTotalHits/60, 
									1).ToString().Replace(",",".")); //Use "." instead os ","
								break;
						}
					}
				}
				// Weekdays with no matching log still get a value of 0, so all seven sets carry a
				// value.
				if (!setElement.HasAttribute("value"))
				{
					setElement.SetAttribute("value", "0");	
					continue;
				}
			}
			return doc.InnerXml.Replace("\"","'");
		}
	}
}
