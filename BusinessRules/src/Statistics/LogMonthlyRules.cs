/*
 * Builds chart XML strings for one user's activity in a month. Column, area, pie and doughnut
 * requests read the month's log data and are rendered by LogRules, the same way as the daily
 * charts. MSLine requests for weekly activity get their XML straight from the data layer. The
 * idle-time chart is built here from the data layer's per-week processed data, with one bar per
 * week showing that week's idle share.
 */
using System;
using System.Xml;
using System.Collections;
using Common.Data;
using DataAccess.Statistics;

namespace BusinessRules.Statistics
{
	public class LogMonthlyRules
	{
		#region GetMonthlyActivityChartXml(string userName, string strMonth, StatisticsViewType viewType, YAxisValue yValue)
		public static string GetMonthlyActivityChartXml(string userName, string strMonth, StatisticsViewType viewType, YAxisValue yValue)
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
					return GetMonthlyActivityChartXml(userName, strMonth, yValue);
			}
			return null;
		}
		#endregion
		#region GetMonthlyActivityOnWeeksChartXml(string userName, string strMonth, StatisticsViewType viewType, YAxisValue yValue)
		public static string GetMonthlyActivityOnWeeksChartXml(string userName, string strMonth, StatisticsViewType viewType, YAxisValue yValue)
		{
			switch (viewType)
			{
				case StatisticsViewType.MSLine:
					// The data layer returns finished XML here, so nothing is built in this class;
					// every other view type yields null.
					return LogMonthlyDAL.GetMonthlyActivityOnWeeksChartXml(userName, strMonth, yValue);
			}
			return null;
		}
		#endregion
		#region GetMonthlyActivityChartXml(string userName, string strMonth, YAxisValue yValue)
		public static string GetMonthlyActivityChartXml(string userName, string strMonth, YAxisValue yValue)
		{
			return LogRules.CreateActivityChartXml(LogMonthlyDAL.GetMonthlyLogData(userName, strMonth), yValue);
		}
		#endregion
		#region GetMonthlyIdleTimeChartXml(string userName, string strWeek, StatisticsViewType viewType, YAxisValue yValue)
		public static string GetMonthlyIdleTimeChartXml(string userName, string strWeek, StatisticsViewType viewType, YAxisValue yValue)
		{
			return CreateIdleTimeChartXml(LogMonthlyDAL.GetMonthlyActivityOnWeeksProcessedData(userName, strWeek), yValue);			
		}
		#endregion
		#region CreateIdleTimeChartXml(ArrayList arrLogData, YAxisValue yValue)
		/// <summary>
		/// Expects arrLogData to hold at least five LogData entries, because the loop below reads
		/// indexes 0 to 4.
		/// </summary>
		private static string CreateIdleTimeChartXml(ArrayList arrLogData, YAxisValue yValue)
		{
			int nIdleIndex = 0;
			
			XmlDocument xmlDoc = new XmlDocument();
			
			XmlElement EleGraph, EleSet;

			EleGraph = xmlDoc.CreateElement("graph");
			xmlDoc.AppendChild(EleGraph);
			EleGraph.SetAttribute("bgcolor",StatisticsData.bgcolor);
			EleGraph.SetAttribute("legendboxbgcolor",StatisticsData.legendboxbgcolor);
			EleGraph.SetAttribute("legendboxbrdrcolor",StatisticsData.legendboxbrdrcolor);
			EleGraph.SetAttribute("canvasbgcolor",StatisticsData.canvasbgcolor);
			EleGraph.SetAttribute("gridbgcolor",StatisticsData.gridbgcolor);
			EleGraph.SetAttribute("numdivlines",StatisticsData.numdivlines);
			EleGraph.SetAttribute("navbtncolor",StatisticsData.navbtncolor);			
			EleGraph.SetAttribute("xaxisname","Day");			
			EleGraph.SetAttribute("yaxisminvalue","0");
			EleGraph.SetAttribute("linethickness","5");
			EleGraph.SetAttribute("caption","Monthly Idle Time");
			EleGraph.SetAttribute("anchorbgColor","f6303f");
			
			// Any other yValue leaves the y-axis name, suffix and maximum unset.
			switch (yValue)
			{
				case YAxisValue.Percentage:
					EleGraph.SetAttribute("yaxisname","Percentage");
					// "%25" is the percent-encoded form of "%".
					EleGraph.SetAttribute("numberSuffix","%25");
					EleGraph.SetAttribute("yaxismaxvalue","100");
					break;
				case YAxisValue.Hours:
					EleGraph.SetAttribute("yaxisname","Hours");
					EleGraph.SetAttribute("numberSuffix","h");
					EleGraph.SetAttribute("yaxismaxvalue","100");
					break;
			}

            for (int i = 0; i < 5; i++)
			{				
				EleSet = xmlDoc.CreateElement("set");
				EleSet.SetAttribute("name","Week " + (i+1));
				EleSet.SetAttribute("color",StatisticsData.GetStatisticsColor(StatisticsColors.H22K));
				EleGraph.AppendChild(EleSet);				

				// An application's position in arrApplications is also the position of its hit
				// count in arrAppHits.
				nIdleIndex = ((LogData)arrLogData[i]).arrApplications.IndexOf("idle");	
				if (nIdleIndex >= 0)
				{
					switch (yValue)
					{
						case YAxisValue.Percentage:
							// The cast to float keeps the fraction: 30 idle hits out of 120 gives
							// 100*30/120 = 25. Replacing "," with "." keeps a dot decimal
							// separator in cultures that format with a comma.
							EleSet.SetAttribute("value",Math.Round((float)(100*(int)(((LogData)arrLogData[i]).arrAppHits[nIdleIndex]))/((LogData)arrLogData[i]).nTotalHits,1).ToString().Replace(",","."));
							break;
						case YAxisValue.Hours:							
							// Splits nTotalTime by the idle share of hits, then divides by 60: 30
							// hits of 120 with nTotalTime 600 gives 30*600/120/60 = 2.5.
							EleSet.SetAttribute("value",Math.Round((int)(((LogData)arrLogData[i]).arrAppHits[nIdleIndex]) * ((LogData)arrLogData[i]).nTotalTime/((LogData)arrLogData[i]).nTotalHits/60f,1).ToString().Replace(",","."));
							break;
					}	
				}
				else
				{
					// A week with no "idle" entry is plotted as zero.
					EleSet.SetAttribute("value","0");
				}
			}									
			// The serialized attributes use single quotes, so bgcolor="x" comes out as
			// bgcolor='x'.
			return xmlDoc.InnerXml.Replace("\"","'");
		}
		#endregion
	}
}
