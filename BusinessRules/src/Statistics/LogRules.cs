/*
 * Builds chart description XML strings, each a root "graph" element holding "set", "categories"
 * and "dataset" children, from log statistics. The activity chart overloads all funnel into one
 * builder that turns per-application hit counts into percentage or hour values, folds small
 * applications into "Others" and folds idle applications into "Idle Time". A file-based entry
 * point reads the counts from a saved XML log and hands them to that same builder. The other
 * methods fetch aggregated rows from LogDAL and lay them out as hour-of-day, weekday,
 * application-share and per-day series. Each built document is returned with double quotes swapped
 * for single quotes, and most numeric values have "," replaced by "." so the decimal separator
 * does not follow the current culture.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using Common.Data;
using DataAccess.Statistics;

namespace BusinessRules.Statistics
{

	/// <summary>
	/// All members are static, and each call builds and serializes its own XmlDocument, so no state
	/// is kept between calls.
	/// </summary>
	public class LogRules
	{
		#region public methods

		/// <summary>
		/// Unpacks the LogData fields and goes through the six-argument overload, so the y axis
		/// defaults to Percentage.
		/// </summary>
		public static string CreateActivityChartXml(LogData logData)
		{
			return CreateActivityChartXml(logData.arrApplications, logData.arrAppHits,
				logData.nTotalHits, logData.nTotalTime, logData.strStartTime, logData.strEndTime);
		}

		/// <summary>
		/// Same unpacking as the previous overload, but the caller chooses whether values are shown
		/// as percentages or hours.
		/// </summary>
		public static string CreateActivityChartXml(LogData logData, YAxisValue yValue)
		{
			return CreateActivityChartXml(logData.arrApplications, logData.arrAppHits,
				logData.nTotalHits, logData.nTotalTime, logData.strStartTime, logData.strEndTime, yValue);
		}

		/// <summary>
		/// Pins the y axis to Percentage and forwards everything else unchanged.
		/// </summary>
		public static string CreateActivityChartXml(ArrayList arrApp, ArrayList arrAppHits,
			int totalHits, float totalTime, string startTime, string endTime)
		{
			return CreateActivityChartXml(arrApp, arrAppHits, totalHits, totalTime, startTime, endTime, YAxisValue.Percentage);
		}

		/// <summary>
		/// arrApp and arrAppHits are parallel lists: the hit count for arrApp[i] is a boxed int at
		/// arrAppHits[i]. Values are computed against totalHits, and totalTime is used only for the
		/// Hours axis.
		/// </summary>
		public static string CreateActivityChartXml(ArrayList arrApp, ArrayList arrAppHits,
			int totalHits, float totalTime, string startTime, string endTime, YAxisValue yValue)
		{
			int minLimit = 0;
			int restHits = 0;
			int idleHits = 0;
			// Integer arithmetic truncates the threshold: with a minimum percentage of 5 and 1234
			// total hits, 5*1234/100 gives 61, so an application needs 62 or more hits for its own
			// bar.
			minLimit = SystemFramework.ApplicationConfiguration.StatisticsMinPercentage * totalHits / 100;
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
			graphElement.SetAttribute("areacolor", StatisticsData.areacolor);
			graphElement.SetAttribute("xaxisname", "Application");
			// Only Percentage and Hours set an axis name and suffix. Any other YAxisValue leaves
			// these attributes off and also produces sets with no value attribute.
			switch(yValue) 
			{
				case YAxisValue.Percentage:
					graphElement.SetAttribute("yaxisname", "Percentage");	
					graphElement.SetAttribute("numberSuffix", "%");	
					break;
				case YAxisValue.Hours:
					graphElement.SetAttribute("yaxisname", "Hours");	
					graphElement.SetAttribute("numberSuffix", "h");
					break;						
			}
			graphElement.SetAttribute("caption", "Monitored period : " + startTime + " - " + endTime);
			// Idle applications never get their own bar and never count toward Others. If a name
			// appears twice in arrApp, IndexOf returns its first position, so both passes read the
			// same hit count and color.
			foreach (string app in arrApp)
			{
				if (!StatisticsData.IdleApplications.Contains(app))
				{
					// The comparison is strict, so an application with exactly minLimit hits goes
					// to Others.
					if((int)arrAppHits[arrApp.IndexOf(app)] > minLimit)
					{
						setElement = doc.CreateElement("set");
						graphElement.AppendChild(setElement);
						setElement.SetAttribute("name", StatisticsData.GetApplicationName(app));
						switch(yValue) 
						{
							case YAxisValue.Percentage:
								// 100*hits is integer multiplication before the float division:
								// 333 hits of 1000 gives 33300/1000f = 33.3, which is rounded to
								// one decimal and written as "33.3" even where the culture would
								// print "33,3".
								setElement.SetAttribute("value", Math.Round(100*(int)arrAppHits[arrApp.IndexOf(app)]/(float)totalHits, 
									1).ToString().Replace(",",".")); //Use "." instead os ","
								break;
							case YAxisValue.Hours:
								// The application's share of totalTime is divided by 60 for the
								// hour axis: 300 hits of 1000 with totalTime 600 gives
								// 300*600/1000/60 = 3, written as "3".
								setElement.SetAttribute("value", Math.Round((int)arrAppHits[arrApp.IndexOf(app)]*totalTime/(float)totalHits/60, 
									1).ToString().Replace(",",".")); //Use "." instead os ","
								break;
						}
						// The color is chosen by the application's position in arrApp, not by its
						// bar position, so filtering out small or idle applications does not shift
						// the colors of the bars that remain.
						setElement.SetAttribute("color", StatisticsData.GetStatisticsColor((StatisticsColors)arrApp.IndexOf(app)));
					}
					else
					{
						// Accumulates hits of non-idle applications at or below the threshold into
						// a single Others bar.
						restHits += (int)arrAppHits[arrApp.IndexOf(app)];
					}
				}
				else
				{
					idleHits += (int)arrAppHits[arrApp.IndexOf(app)];
				}
			}
			// The Others set is added only when something was folded into it, and it always comes
			// after the individual application bars.
			if(restHits > 0)
			{
				setElement = doc.CreateElement("set");
				graphElement.AppendChild(setElement);
				setElement.SetAttribute("name", "Others");
				switch(yValue) 
				{
					case YAxisValue.Percentage:
						setElement.SetAttribute("value", Math.Round(100*restHits/(float)totalHits, 
							1).ToString().Replace(",",".")); //Use "." instead os ","
						break;
					case YAxisValue.Hours:
						setElement.SetAttribute("value", Math.Round(restHits*totalTime/(float)totalHits/60, 
							1).ToString().Replace(",",".")); //Use "." instead os ","
						break;
				}
				// Others uses a fixed constant color instead of a position-based one.
				setElement.SetAttribute("color", Common.Constants.COLORS_OTHER);
			}
			// Idle Time is appended last and uses the same value formulas as the other bars,
			// applied to the summed idle hits.
			if(idleHits > 0)
			{
				setElement = doc.CreateElement("set");
				graphElement.AppendChild(setElement);
				setElement.SetAttribute("name", "Idle Time");
				switch(yValue) 
				{
					case YAxisValue.Percentage:
						setElement.SetAttribute("value", Math.Round(100*idleHits/(float)totalHits, 
							1).ToString().Replace(",",".")); //Use "." instead os ","
						break;
					case YAxisValue.Hours:
						setElement.SetAttribute("value", Math.Round(idleHits*totalTime/(float)totalHits/60, 
							1).ToString().Replace(",",".")); //Use "." instead os ","
						break;
				}
				setElement.SetAttribute("color", StatisticsData.GetStatisticsColor(StatisticsColors.H22K));
			}
			// Turns every double quote in the serialized XML into a single quote, so the returned
			// string contains no double quotes.
			return doc.InnerXml.Replace("\"","'");
		}

		/// <summary>
		/// Returns null when the file does not exist. Otherwise it expects a root element whose
		/// first child carries totalHits, totalTime, start and end attributes and holds one child
		/// per application, each with name and value attributes.
		/// </summary>
		public static string CreateActivityChartXmlFromPLog(string strPLogFileName)
		{
			if (File.Exists(strPLogFileName))
			{
				ArrayList arrApp = new ArrayList();
				ArrayList arrAppHits = new ArrayList();
				XmlDocument doc = new XmlDocument();
				XmlTextReader reader = new XmlTextReader(strPLogFileName);
				// Setting XmlResolver to null stops the reader from resolving external resources
				// such as DTDs while the file is loaded.
				reader.XmlResolver = null;
				try
				{
					reader.Read();
					// The finally block closes the file even when Read or Load throws on malformed
					// XML.
					doc.Load(reader);
				}
				finally
				{
					reader.Close();
				}
				// The casts to XmlElement throw if the first child of the root, or any child of
				// it, is not an element, for example a comment.
				XmlElement pLogElement = (XmlElement)doc.DocumentElement.FirstChild;
				foreach (XmlElement appElement in pLogElement.ChildNodes)
				{	
					arrApp.Add(appElement.GetAttribute("name"));
					// int.Parse throws FormatException when value is missing, because GetAttribute
					// then returns an empty string.
					arrAppHits.Add(int.Parse(appElement.GetAttribute("value")));
				}					
				// totalTime is parsed as an int and widened to float. The result always uses the
				// Percentage axis.
				return CreateActivityChartXml(arrApp, arrAppHits, int.Parse(pLogElement.GetAttribute("totalHits")),
					int.Parse(pLogElement.GetAttribute("totalTime")),pLogElement.GetAttribute("start"),
					pLogElement.GetAttribute("end"));
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// chart: Summary of the times of the day
		/// </summary>
		public static string CreateActivitySFD(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			// Weekends are excluded by default.
			return CreateActivitySFD(dtStart, dtEnd, sUserName, false, false);
		}

		public static string CreateActivitySFD(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			// The initial hour values are always overwritten from the data before use. They matter
			// only if the early return is removed.
			int startHour = 0;
			int endHour = 18;
			ArrayList listStatistics = LogDAL.GetAggLogDataSTD(dtStart, dtEnd, sUserName, includeSat, includeSun);
			// No rows give an empty string, not null and not an empty chart.
			if (listStatistics.Count == 0) { return string.Empty; }
			startHour = ((StatisticsActivitySTD)listStatistics[0]).Hour;
			// The category axis runs from the first row's Hour to the last row's Hour, one
			// category per hour. Because each dataset gets exactly one set per row, the rows must
			// be in ascending order with no missing hours for sets to line up with categories.
			endHour = ((StatisticsActivitySTD)listStatistics[listStatistics.Count - 1]).Hour;
			XmlDocument doc = new XmlDocument();
			XmlElement element, elementDS, elementCategories, elementCategory, elementSet;
			element = doc.CreateElement("graph");
			doc.AppendChild(element);
			element.SetAttribute("gridbgcolor", "ffffff");
			element.SetAttribute("showcanvas", "0");
			// If the translator cannot be created or a key lookup throws, the English labels are
			// used instead.
			try
			{
				SystemFramework.Translator transl = SystemFramework.Translator.CreateTranslator();
				element.SetAttribute("xaxisname", transl["CHR_HOUR"]);
				element.SetAttribute("caption", transl["CHR_SUMMARY_TIMES_DAY"]);
			}
			catch
			{
				element.SetAttribute("xaxisname", "Hour");
				element.SetAttribute("caption", "Summary of the times of the day");
			}
			element.SetAttribute("yaxismaxvalue", "100");
			element.SetAttribute("numberSuffix", "%");
			element.SetAttribute("basefontsize", "10");
			element.SetAttribute("numdivlines", "3");
			elementCategories = doc.CreateElement("categories");
			for (int i = startHour; i <= endHour; i++)
			{
				elementCategory = doc.CreateElement("category");
				elementCategory.SetAttribute("name", i.ToString());
				elementCategories.AppendChild(elementCategory);
			}
			element.AppendChild(elementCategories);

			elementDS = doc.CreateElement("dataset");
			elementDS.SetAttribute("color", "00F02D");
			elementDS.SetAttribute("showvalues", "0");
			elementDS.SetAttribute("alpha", "60");
			element.AppendChild(elementDS);

			elementDS.SetAttribute("seriesname", "Active Time");
			// Each hour's value is active minus idle time, expressed as a percentage of 60: 45
			// active and 15 idle give (45-15)*100/60 = 50.
			foreach (StatisticsActivitySTD item in listStatistics)
			{
				elementSet = doc.CreateElement("set");
				elementDS.AppendChild(elementSet);
				// Because chart shows total column it has to be substract the idle time
				elementSet.SetAttribute("value", Math.Round(((item.TimeActive-item.TimeIdle)*100/60)).ToString());
			}
						
			elementDS = doc.CreateElement("dataset");
			elementDS.SetAttribute("color", "F00000");
			elementDS.SetAttribute("showvalues", "0");
			elementDS.SetAttribute("alpha", "60");
			element.AppendChild(elementDS);

			elementDS.SetAttribute("seriesname", "Idle Time");
			// The idle series uses the same percentage-of-60 scale, so 15 idle gives 25. It is
			// appended after the active series in the same row order.
			foreach (StatisticsActivitySTD item in listStatistics)
			{
				elementSet = doc.CreateElement("set");
				elementDS.AppendChild(elementSet);
				elementSet.SetAttribute("value", Math.Round(item.TimeIdle*100/60).ToString());
			}
			return doc.InnerXml.Replace("\"","'");
		}

		/// <summary>
		/// Same layout as CreateActivitySFD, but active time is split into two series by whether
		/// the row's Hour lies in workStart..workEnd inclusive. With workStart 8 and workEnd 17,
		/// hour 17 counts as regular time and hour 18 as overtime.
		/// </summary>
		public static string CreateActivitySFDOvertime(DateTime dtStart, DateTime dtEnd, string sUserName, 
			bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			int startHour = 0;
			int endHour = 18;
			ArrayList listStatistics = LogDAL.GetAggLogDataSTD(dtStart, dtEnd, sUserName, includeSat, includeSun);
			if (listStatistics.Count == 0) { return string.Empty; }
			startHour = ((StatisticsActivitySTD)listStatistics[0]).Hour;
			endHour = ((StatisticsActivitySTD)listStatistics[listStatistics.Count - 1]).Hour;
			XmlDocument doc = new XmlDocument();
			XmlElement element, elementDS, elementCategories, elementCategory, elementSet;
			element = doc.CreateElement("graph");
			doc.AppendChild(element);
			element.SetAttribute("gridbgcolor", "ffffff");
			element.SetAttribute("showcanvas", "0");
			try
			{
				SystemFramework.Translator transl = SystemFramework.Translator.CreateTranslator();
				element.SetAttribute("xaxisname", transl["CHR_HOUR"]);
				element.SetAttribute("caption", transl["CHR_SUMMARY_TIMES_DAY"]);
			}
			catch
			{
				element.SetAttribute("xaxisname", "Hour");
				element.SetAttribute("caption", "Summary of the times of the day");
			}
			element.SetAttribute("yaxismaxvalue", "100");
			element.SetAttribute("numberSuffix", "%");
			element.SetAttribute("basefontsize", "10");
			element.SetAttribute("numdivlines", "3");
			elementCategories = doc.CreateElement("categories");
			for (int i = startHour; i <= endHour; i++)
			{
				elementCategory = doc.CreateElement("category");
				elementCategory.SetAttribute("name", i.ToString());
				elementCategories.AppendChild(elementCategory);
			}
			element.AppendChild(elementCategories);

			elementDS = doc.CreateElement("dataset");
			elementDS.SetAttribute("color", "00F02D");
			elementDS.SetAttribute("showvalues", "0");
			elementDS.SetAttribute("alpha", "60");
			element.AppendChild(elementDS);

			elementDS.SetAttribute("seriesname", "Active Time");
			foreach (StatisticsActivitySTD item in listStatistics)
			{
				elementSet = doc.CreateElement("set");
				elementDS.AppendChild(elementSet);
				// Hours outside the working window still get a set with value 0. This keeps every
				// dataset the same length as the category list, so positions stay aligned.
				if (item.Hour >= workStart && item.Hour <= workEnd)
				{
					// Because chart shows total column it has to be substract the idle time
					elementSet.SetAttribute("value", Math.Round(((item.TimeActive-item.TimeIdle)*100/60)).ToString());
				}
				else
				{
					// Set zero value
					elementSet.SetAttribute("value", "0");
				}
			}

			elementDS = doc.CreateElement("dataset");
			elementDS.SetAttribute("color", "99CCFF");
			elementDS.SetAttribute("showvalues", "0");
			elementDS.SetAttribute("alpha", "60");
			element.AppendChild(elementDS);

			elementDS.SetAttribute("seriesname", "Overtime");
			foreach (StatisticsActivitySTD item in listStatistics)
			{
				elementSet = doc.CreateElement("set");
				elementDS.AppendChild(elementSet);
				// This is the exact complement of the working-hours test, so every row's
				// active-minus-idle value appears in exactly one of the two series.
				if (item.Hour < workStart || item.Hour > workEnd)
				{
					// Because chart shows total column it has to be substract the idle time
					elementSet.SetAttribute("value", Math.Round(((item.TimeActive-item.TimeIdle)*100/60)).ToString());
				}
				else
				{
					// Set zero value
					elementSet.SetAttribute("value", "0");
				}
			}

			elementDS = doc.CreateElement("dataset");
			elementDS.SetAttribute("color", "F00000");
			elementDS.SetAttribute("showvalues", "0");
			elementDS.SetAttribute("alpha", "60");
			element.AppendChild(elementDS);

			elementDS.SetAttribute("seriesname", "Idle Time");
			// Idle time is not split by working hours. It is charted for every row.
			foreach (StatisticsActivitySTD item in listStatistics)
			{
				elementSet = doc.CreateElement("set");
				elementDS.AppendChild(elementSet);
				elementSet.SetAttribute("value", Math.Round(item.TimeIdle*100/60).ToString());
			}
			return doc.InnerXml.Replace("\"","'");
		}

		/// <summary>
		/// chart: Summary of the week day
		/// </summary>
		public static string CreateActivitySW(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return CreateActivitySW(dtStart, dtEnd, sUserName, false, false);
		}

		public static string CreateActivitySW(DateTime dtStart, DateTime dtEnd, string sUserName, bool includeSat, bool includeSun)
		{
			// Passes 0 for both workStart and workEnd to GetAggLogDataSW.
			return CreateActivitySW(dtStart, dtEnd, sUserName, includeSat, includeSun, 0, 0);
		}
		public static string CreateActivitySW(DateTime dtStart, DateTime dtEnd, string sUserName,
			bool includeSat, bool includeSun, int workStart, int workEnd)
		{
			// The flag stays true only if every row has zero active and zero idle time. In that
			// case a fixed axis maximum is set after the datasets are built.
			bool noDataAvalaible = true;
			ArrayList listStatistics = LogDAL.GetAggLogDataSW(dtStart, dtEnd, sUserName, includeSat, includeSun, workStart, workEnd);
			// No rows give an empty string.
			if (listStatistics.Count == 0) { return string.Empty; }
			XmlDocument doc = new XmlDocument();
			XmlElement element, elementDS, elementCategories, elementCategory, elementSet;
			element = doc.CreateElement("graph");
			doc.AppendChild(element);
			element.SetAttribute("gridbgcolor", "ffffff");
			element.SetAttribute("showcanvas", "0");
			try
			{
				SystemFramework.Translator transl = SystemFramework.Translator.CreateTranslator();
				element.SetAttribute("xaxisname", transl["CHR_WEEKDAY"]);
				element.SetAttribute("yaxisname", transl["CHR_HOURS"]);
				element.SetAttribute("caption", transl["CHR_SUMMARY_WEEKDAYS"]);
			}
			catch
			{
				element.SetAttribute("xaxisname", "Weekday");
				element.SetAttribute("yaxisname", "Hours");
				element.SetAttribute("caption", "Summary of the weekdays");
			}
			element.SetAttribute("numberSuffix", "h");
			element.SetAttribute("basefontsize", "10");
			element.SetAttribute("numdivlines", "3");
			// The seven weekday categories are fixed from Mon to Sun. Each dataset adds one set
			// per row, so the rows are expected to be seven, in Monday-first order.
			elementCategories = doc.CreateElement("categories");
			elementCategory = doc.CreateElement("category");
			elementCategory.SetAttribute("name", "Mon");
			elementCategories.AppendChild(elementCategory);
			elementCategory = doc.CreateElement("category");
			elementCategory.SetAttribute("name", "Tue");
			elementCategories.AppendChild(elementCategory);
			elementCategory = doc.CreateElement("category");
			elementCategory.SetAttribute("name", "Wen");
			elementCategories.AppendChild(elementCategory);
			elementCategory = doc.CreateElement("category");
			elementCategory.SetAttribute("name", "Thu");
			elementCategories.AppendChild(elementCategory);
			elementCategory = doc.CreateElement("category");
			elementCategory.SetAttribute("name", "Fri");
			elementCategories.AppendChild(elementCategory);
			elementCategory = doc.CreateElement("category");
			elementCategory.SetAttribute("name", "Sat");
			elementCategories.AppendChild(elementCategory);
			elementCategory = doc.CreateElement("category");
			elementCategory.SetAttribute("name", "Sun");
			elementCategories.AppendChild(elementCategory);
			element.AppendChild(elementCategories);

			elementDS = doc.CreateElement("dataset");
			elementDS.SetAttribute("color", "00F02D");
			elementDS.SetAttribute("showvalues", "0");
			elementDS.SetAttribute("alpha", "60");
			element.AppendChild(elementDS);

			elementDS.SetAttribute("seriesname", "Active Time");
			// Values are average hours per day: active 1080, overtime 120, idle 0 over 2 days
			// gives (1080-120-0)/(2*60) = 8, written as "8".
			foreach (StatisticsActivitySW item in listStatistics)
			{
				elementSet = doc.CreateElement("set");
				elementDS.AppendChild(elementSet);
				// A weekday with no counted days gets 0, which avoids dividing by zero.
				if (item.NDays == 0)
				{
					elementSet.SetAttribute("value", "0");
				}
				else
				{
					// Substract the overtime to set it in the correct dataset
					// User can have idle time in a time region, so an extra column will be shown
					elementSet.SetAttribute("value", ((item.TimeActive-item.TimeOver-item.TimeIdle)/(item.NDays*60)).ToString().Replace(",","."));
				}
				// Data presence is checked even for rows whose NDays is 0.
				if(item.TimeActive > 0 || item.TimeIdle > 0)
				{
					noDataAvalaible = false;
				}
			}

			elementDS = doc.CreateElement("dataset");
			elementDS.SetAttribute("color", "99CCFF");
			elementDS.SetAttribute("showvalues", "0");
			elementDS.SetAttribute("alpha", "60");
			element.AppendChild(elementDS);

			elementDS.SetAttribute("seriesname", "Overtime");
			foreach (StatisticsActivitySW item in listStatistics)
			{
				elementSet = doc.CreateElement("set");
				elementDS.AppendChild(elementSet);
				if (item.NDays == 0)
				{
					elementSet.SetAttribute("value", "0");
				}
				else
				{
					// Overtime is averaged over the same NDays*60 divisor as active time, so the
					// active and overtime series add up to the weekday's non-idle average.
					elementSet.SetAttribute("value", (item.TimeOver/(item.NDays*60)).ToString().Replace(",","."));
				}
			}

			elementDS = doc.CreateElement("dataset");
			elementDS.SetAttribute("color", "F00000");
			elementDS.SetAttribute("showvalues", "0");
			elementDS.SetAttribute("alpha", "60");
			element.AppendChild(elementDS);

			elementDS.SetAttribute("seriesname", "Idle Time");
			foreach (StatisticsActivitySW item in listStatistics)
			{
				elementSet = doc.CreateElement("set");
				elementDS.AppendChild(elementSet);
				if (item.NDays == 0)
				{
					elementSet.SetAttribute("value", "0");
				}
				else
				{
					elementSet.SetAttribute("value", (item.TimeIdle/(item.NDays*60)).ToString().Replace(",","."));
				}
			}

			// With no data at all, the y axis is capped at 10, so the chart still has a visible
			// scale.
			if (noDataAvalaible)
			{
				element.SetAttribute("yaxismaxvalue", "10");
			}

			return doc.InnerXml.Replace("\"","'");
		}

		/// <summary>
		/// chart: Application Use
		/// </summary>
		public static string CreateActivityApp(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return CreateActivityApp(dtStart, dtEnd, sUserName, false, false);
		}

		/// <summary>
		/// There is no early return on an empty result, so no rows produce a graph element with no
		/// sets.
		/// </summary>
		public static string CreateActivityApp(DateTime dtStart, DateTime dtEnd, string sUserName,
			bool includeSat, bool includeSun)
		{
			int counterColor = 0;
			int counterApps = 0;
			float totalOther = 0;
			ArrayList listStatistics = LogDAL.GetAggLogDataApp(dtStart, dtEnd, sUserName, includeSat, includeSun);
			XmlDocument doc = new XmlDocument();
			XmlElement element, elementSet;
			element = doc.CreateElement("graph");
			doc.AppendChild(element);
			element.SetAttribute("showcanvas", "0");
			element.SetAttribute("bgcolor", StatisticsData.bgcolor);
			element.SetAttribute("gridbgcolor", "ffffff");
			element.SetAttribute("showgridbg", "0");
			element.SetAttribute("showvalues", "0");

			foreach (StatisticsActivityApp item in listStatistics)
			{
				// counterColor rises for every row, including rows folded into Others. Shown
				// slices therefore use color indices 1 through 10 and then 0, cycling every 11
				// rows.
				counterColor++;
				// The first PIE_CHART_ITEMS_NO rows, in the order the DAL returns them, get their
				// own slices.
				if(counterApps < Common.Constants.PIE_CHART_ITEMS_NO)
				{
					elementSet = doc.CreateElement("set");
					element.AppendChild(elementSet);
					elementSet.SetAttribute("name", item.Name);
					elementSet.SetAttribute("value", item.Percentage.ToString().Replace(",", "."));
					elementSet.SetAttribute("color", 
						StatisticsData.GetStatisticsColor((StatisticsColors)(counterColor%11)));
					counterApps++;
				}
				else
				{
					// The percentages of all remaining rows are summed and shown as one Others
					// slice, rounded to two decimals.
					totalOther += item.Percentage;
				}
				
			}
			if(totalOther>0)
			{
				elementSet = doc.CreateElement("set");
				element.AppendChild(elementSet);
				elementSet.SetAttribute("name", "Others");
				elementSet.SetAttribute("value", Math.Round(totalOther, 2).ToString().Replace(",","."));
				elementSet.SetAttribute("color", Common.Constants.COLORS_OTHER);
			}
			return doc.InnerXml.Replace("\"","'");
		}

		/// <summary>
		/// chart: Application Use by Day
		/// </summary>
		public static string CreateActivityAppPerDay(DateTime dtStart, DateTime dtEnd, string sUserName)
		{
			return CreateActivityAppPerDay(dtStart, dtEnd, sUserName, false, false);
		}

		public static string CreateActivityAppPerDay(DateTime dtStart, DateTime dtEnd, string sUserName,
			bool includeSat, bool includeSun)
		{
			ArrayList listDays = new ArrayList();
			// listDays receives one Hashtable per day, keyed by application name. Each row in
			// listStatistics names an application that becomes one series.
			ArrayList listStatistics = LogDAL.GetAggLogDataAppPerDay(dtStart, dtEnd, sUserName, out listDays, includeSat, includeSun);
			XmlDocument doc = new XmlDocument();
			XmlElement element, elementDS, elementCategories, elementCategory, elementSet;
			element = doc.CreateElement("graph");
			doc.AppendChild(element);
			element.SetAttribute("gridbgcolor", "ffffff");
			element.SetAttribute("showcanvas", "0");
			try
			{
				SystemFramework.Translator transl = SystemFramework.Translator.CreateTranslator();
				element.SetAttribute("xaxisname", transl["CHR_DAY"]);
				element.SetAttribute("yaxisname", transl["CHR_HOURS"]);
				element.SetAttribute("caption", transl["CHR_DAY_SUMMARY"]);
			}
			catch
			{
				element.SetAttribute("xaxisname", "Day");
				element.SetAttribute("yaxisname", "Hours");
				element.SetAttribute("caption", "Day summary");
			}
			element.SetAttribute("numberSuffix", "h");
			element.SetAttribute("basefontsize", "10");
			element.SetAttribute("numdivlines", "3");
			element.SetAttribute("yAxisMaxValue", "8");
			element.SetAttribute("showvalues", "0");
			elementCategories = doc.CreateElement("categories");
			int index;
			// TotalDays is fractional, so the loop makes one category per whole day from dtStart
			// through dtEnd inclusive. A two-day span gives three categories, labelled in
			// month.day form.
			for(index=0; index <= dtEnd.Subtract(dtStart).TotalDays; index++)
			{
				elementCategory = doc.CreateElement("category");
				elementCategory.SetAttribute("name", dtStart.AddDays(index).ToString("MM.dd"));
				elementCategories.AppendChild(elementCategory);
			}
			element.AppendChild(elementCategories);

			// With no rows, a single all-zero dataset named "Serie" is emitted, one set per
			// category, and returned at once.
			if (listStatistics.Count == 0)
			{
				elementDS = doc.CreateElement("dataset");
				elementDS.SetAttribute("showvalues", "0");
				elementDS.SetAttribute("alpha", "60");
				element.AppendChild(elementDS);

				elementDS.SetAttribute("seriesname", "Serie");
				for(index=0; index <= dtEnd.Subtract(dtStart).TotalDays; index++)
				{
					elementSet = doc.CreateElement("set");
					elementDS.AppendChild(elementSet);
					elementSet.SetAttribute("value", "0");
				}
				return doc.InnerXml.Replace("\"","'");
			}

			int counter = 0;
			foreach (StatisticsActivityApp item in listStatistics)
			{
				// Applications with a Value of 0 or less get no series and do not advance counter,
				// so the shown series take consecutive colors starting at index 1.
				if (item.Value > 0)
				{
					counter++;
					elementDS = doc.CreateElement("dataset");
					elementDS.SetAttribute("color",
						StatisticsData.GetStatisticsColor((StatisticsColors)(counter%11)).Replace("#",""));
					elementDS.SetAttribute("showvalues", "0");
					elementDS.SetAttribute("alpha", "60");
					element.AppendChild(elementDS);

					elementDS.SetAttribute("seriesname", item.Name);	
					for(index=0;index <= dtEnd.Subtract(dtStart).TotalDays;index++)
					{
						elementSet = doc.CreateElement("set");
						elementDS.AppendChild(elementSet);
						// listDays must have at least as many entries as there are categories, or
						// this index throws. Days on which the application is absent get 0.
						if(((Hashtable)listDays[index]).ContainsKey(item.Name))
						{
							// Set hours
							elementSet.SetAttribute("value", 
								(float.Parse(((Hashtable)listDays[index])[item.Name].ToString())/60).ToString().Replace(",","."));
						}
						else
						{
							elementSet.SetAttribute("value", "0");
						}
					}
				}
			}
			return doc.InnerXml.Replace("\"","'");
		}

		#endregion
	}

}
