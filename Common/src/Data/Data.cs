/*
 * Provides the data holders and lookup helpers behind statistics reports. Several ArrayList
 * subclasses sort their rows by a chosen field: each one sorts ascending with a nested comparer
 * and then reverses the list for descending order. StatisticsData is a static hub. It turns
 * statistics, chart and view types into display labels and back, supplies chart file names and
 * colors, and keeps two shared static tables. The first maps executable names to application
 * names, loaded from an XML file by FillApplicationHash. The second lists idle applications, built
 * by FillIdleApplication. Each table stays null until its fill method runs.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.IO;
using SystemFramework;

namespace Common.Data
{
	/// <summary>
	/// Rows must be StatisticsCustomComparisonReport objects, because every comparer casts both
	/// arguments to that type and any other element raises InvalidCastException during Sort.
	/// </summary>
	public class StatisticsCustomComparisonReportCollection: ArrayList
	{
		#region Inner Types
		/// <summary>
		/// Picks which nested comparer Sort uses.
		/// </summary>
		public enum CustomComparisonReportFields
		{
			ApplicationName,
			ValueUser1,
			ValueUser2
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Hides ArrayList.Sort; the inner this.Sort(comparer) calls still resolve to
		/// ArrayList.Sort(IComparer) because this overload takes two arguments. ArrayList.Sort is
		/// not stable, so rows with equal keys have no fixed order, and the reversal flips them
		/// too. An enum value outside the cases leaves the order as it is, but it is still reversed
		/// when isAscending is false.
		/// </summary>
		public new void Sort(StatisticsCustomComparisonReportCollection.CustomComparisonReportFields sortField, bool isAscending)
		{
			switch(sortField)
			{
				case CustomComparisonReportFields.ApplicationName:
					this.Sort(new ApplicationNameComparer());
					break;
				case CustomComparisonReportFields.ValueUser1:
					this.Sort(new ValueUser1Comparer());
					break;
				case CustomComparisonReportFields.ValueUser2:
					this.Sort(new ValueUser2Comparer());
					break;
			}

			// If Ascending is false must reverse it
			if (isAscending == false)
				this.Reverse();
		}
		#endregion
	
		#region Comparers
		/// <summary>
		/// Orders by ApplicationName with string.CompareTo, which is culture-sensitive. A null
		/// ApplicationName on x throws NullReferenceException.
		/// </summary>
		sealed class ApplicationNameComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsCustomComparisonReport u1 = (StatisticsCustomComparisonReport)x;
				StatisticsCustomComparisonReport u2 = (StatisticsCustomComparisonReport)y;
				return u1.ApplicationName.CompareTo(u2.ApplicationName);
			}
		}
		/// <summary>
		/// A value is either a plain number or an "H:M" duration. The format is decided from x
		/// alone, so y must use the same format or the parse fails. Example: "2:30" becomes 150
		/// minutes and "0:45" becomes 45, so "0:45" sorts first. For "12.5" and "7", both are
		/// parsed with float.Parse under the current culture, and "7" sorts first.
		/// </summary>
		sealed class ValueUser1Comparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsCustomComparisonReport c1 = (StatisticsCustomComparisonReport)x;
				StatisticsCustomComparisonReport c2 = (StatisticsCustomComparisonReport)y;

				// check for viewtype percentage
				if (c1.ValueUser1.IndexOf(":") < 0)
				{
					float val1 = float.Parse(c1.ValueUser1);
					return val1.CompareTo(float.Parse(c2.ValueUser1));
				}
				
				// convert hours to minutes;
				int val1ToMin = int.Parse(c1.ValueUser1.Split(':') [0]) * 60;
				int val1Min = val1ToMin + int.Parse(c1.ValueUser1.Split(':') [1]);

				int val2ToMin = int.Parse(c2.ValueUser1.Split(':') [0]) * 60;
				int val2Min = val2ToMin + int.Parse(c2.ValueUser1.Split(':') [1]);

				return val1Min.CompareTo(val2Min);
			}
		}
		/// <summary>
		/// Same number-or-duration rule as ValueUser1Comparer, applied to ValueUser2.
		/// </summary>
		sealed class ValueUser2Comparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsCustomComparisonReport c1 = (StatisticsCustomComparisonReport)x;
				StatisticsCustomComparisonReport c2 = (StatisticsCustomComparisonReport)y;

				// check for viewtype percentage
				if (c1.ValueUser2.IndexOf(":") < 0)
				{
					float val1 = float.Parse(c1.ValueUser2);
					return val1.CompareTo(float.Parse(c2.ValueUser2));
				}
				
				// convert hours to minutes;
				int val1ToMin = int.Parse(c1.ValueUser2.Split(':') [0]) * 60;
				int val1Min = val1ToMin + int.Parse(c1.ValueUser2.Split(':') [1]);

				int val2ToMin = int.Parse(c2.ValueUser2.Split(':') [0]) * 60;
				int val2Min = val2ToMin + int.Parse(c2.ValueUser2.Split(':') [1]);

				return val1Min.CompareTo(val2Min);
			}
		}
		#endregion
	}

	public class StatisticsData
	{
		/// <summary>
		/// Chart styling values held as strings: six-digit hex colors without the leading '#' that
		/// GetStatisticsColor uses, plus a division-line count of nine.
		/// </summary>
		public const string bgcolor = "ffffff";
		public const string legendboxbgcolor = "ffffff";
		public const string legendboxbrdrcolor = "000000";
		public const string navbtncolor = "000000";
		public const string canvasbgcolor = "8997bb";
		public const string gridbgcolor = "edeef4";
		public const string areacolor = "B9C1D7";
		public const string numdivlines = "9";

		public StatisticsData()
		{
		}

		// get all available type for selection - show based on status
		public static StringCollection GetAvailableStatisticsChart(StatisticsType type)
		{
			// Labels are added in the order shown, which is the order callers receive them.
			// StatisticsType.None and any unlisted value give an empty collection. Labels carry no
			// period prefix, so Weekly and Monthly both produce "Aggregated Activity".
			StringCollection availableType = new StringCollection();

			switch(type)
			{
				case StatisticsType.Daily:
					availableType.Add(GetStringFromChartType(StatisticsChartType.DailyActivityChart));
					availableType.Add(GetStringFromChartType(StatisticsChartType.DailyIEActivityChart));
					break;

				case StatisticsType.Weekly:
					availableType.Add(GetStringFromChartType(StatisticsChartType.WeeklyActivityChartAggregate));
					availableType.Add(GetStringFromChartType(StatisticsChartType.WeeklyActivityChartOnDays));
					availableType.Add(GetStringFromChartType(StatisticsChartType.WeeklyIdleTimeChart));
					availableType.Add(GetStringFromChartType(StatisticsChartType.WeeklyIEActivityChartAggregate));
					break;
					
				case StatisticsType.Monthly:
					availableType.Add(GetStringFromChartType(StatisticsChartType.MontlyActivityChartAggregate));
					availableType.Add(GetStringFromChartType(StatisticsChartType.MontlyActivityChartOnWeeks));
					availableType.Add(GetStringFromChartType(StatisticsChartType.MontlyIdleTimeChart));
					availableType.Add(GetStringFromChartType(StatisticsChartType.MontlyIEActivityChartAggregate));
					break;

				case StatisticsType.Custom:
					availableType.Add(GetStringFromChartType(StatisticsChartType.CustomUserComparison));
					break;
			}
			return availableType;
		}
	
		/// <summary>
		/// Weekly and Monthly variants share their label text, so this mapping cannot be inverted.
		/// Any type not listed returns "Unavailable".
		/// </summary>
		private static string GetStringFromChartType(StatisticsChartType type)
		{
			switch(type)
			{
				case StatisticsChartType.DailyActivityChart:
					return "Activity Chart";
				case StatisticsChartType.DailyIEActivityChart:
					return "Internet Explorer Activity";
				case StatisticsChartType.MontlyActivityChartAggregate:
					return "Aggregated Activity";
				case StatisticsChartType.MontlyActivityChartOnWeeks:
					return "Activity On Weeks";
				case StatisticsChartType.MontlyIdleTimeChart:
					return "Idle Time On Weeks";
				case StatisticsChartType.MontlyIEActivityChartAggregate:
					return "Internet Explorer Aggregated Activity";
				case StatisticsChartType.WeeklyActivityChartAggregate:
					return "Aggregated Activity";
				case StatisticsChartType.WeeklyActivityChartOnDays:
					return "Activity On Days";
				case StatisticsChartType.WeeklyIdleTimeChart:
					return "Idle Time On Days";
				case StatisticsChartType.WeeklyIEActivityChartAggregate:
					return "Internet Explorer Aggregated Activity";
				case StatisticsChartType.CustomUserComparison:
					return "User Comparison";
			}
			return "Unavailable";
		}

		/// <summary>
		/// Recognises only period-prefixed labels, for example "Weekly Activity On Days" →
		/// WeeklyActivityChartOnDays. Matching is exact and case-sensitive. A null or unknown
		/// string falls to default and returns None.
		/// </summary>
		public static StatisticsChartType GetChartTypeFromString(string type)
		{
			switch(type)
			{
				case "Daily Activity Chart":							return StatisticsChartType.DailyActivityChart;
				case "Daily Internet Explorer Activity":				return StatisticsChartType.DailyIEActivityChart;

				case "Monthly Aggregated Activity":						return StatisticsChartType.MontlyActivityChartAggregate;
				case "Monthly Activity On Weeks":						return StatisticsChartType.MontlyActivityChartOnWeeks;
				case "Monthly Idle Time On Weeks":						return StatisticsChartType.MontlyIdleTimeChart;
				case "Monthly Internet Explorer Aggregated Activity":	return StatisticsChartType.MontlyIEActivityChartAggregate;

				case "Weekly Aggregated Activity":						return StatisticsChartType.WeeklyActivityChartAggregate;
				case "Weekly Activity On Days":							return StatisticsChartType.WeeklyActivityChartOnDays;
				case "Weekly Idle Time On Days":						return StatisticsChartType.WeeklyIdleTimeChart;
				case "Weekly Internet Explorer Aggregated Activity":	return StatisticsChartType.WeeklyIEActivityChartAggregate;

				case "User Comparison":									return StatisticsChartType.CustomUserComparison;
				default:												return StatisticsChartType.None;
			}
		}
		
		// get all available display for selected chart		
		public static StringCollection GetAvailableStatisticsView(StatisticsChartType type)
		{
			// The views offered for each chart type, in display order. None and unlisted chart
			// types give an empty collection.
			StringCollection view = new StringCollection();

			switch(type)
			{				
				// Single-series charts can be shown as columns, pies, doughnut or area.
				case StatisticsChartType.DailyActivityChart:
				case StatisticsChartType.DailyIEActivityChart:
				case StatisticsChartType.WeeklyActivityChartAggregate:
				case StatisticsChartType.WeeklyIEActivityChartAggregate:
				case StatisticsChartType.MontlyActivityChartAggregate:
				case StatisticsChartType.MontlyIEActivityChartAggregate:

					view.Add(GetStringFromViewType(StatisticsViewType.Column3D));
					view.Add(GetStringFromViewType(StatisticsViewType.Column2D));
					view.Add(GetStringFromViewType(StatisticsViewType.Pie3D));
					view.Add(GetStringFromViewType(StatisticsViewType.Pie2D));
					view.Add(GetStringFromViewType(StatisticsViewType.Doughnut));
					view.Add(GetStringFromViewType(StatisticsViewType.Area3D));
					view.Add(GetStringFromViewType(StatisticsViewType.Area2D));
					break;

				// Charts broken down by days or weeks are offered only as a multi-series line.
				case StatisticsChartType.WeeklyActivityChartOnDays:
				case StatisticsChartType.MontlyActivityChartOnWeeks:
					view.Add(GetStringFromViewType(StatisticsViewType.MSLine));
					break;

				// The user comparison is offered only as multi-series columns.
				case StatisticsChartType.CustomUserComparison:
					view.Add(GetStringFromViewType(StatisticsViewType.MSColumn));
					view.Add(GetStringFromViewType(StatisticsViewType.MSColumn2D));
					break;

				// Idle-time charts are offered as line or pipe.
				case StatisticsChartType.WeeklyIdleTimeChart:
				case StatisticsChartType.MontlyIdleTimeChart:
					view.Add(GetStringFromViewType(StatisticsViewType.Line));
					view.Add(GetStringFromViewType(StatisticsViewType.Pipe));
					break;					
			}
			return view;
		}

		/// <summary>
		/// Converts through GetChartTypeFromString, so the input must carry the period prefix. An
		/// unprefixed label such as "Activity On Days" becomes None and therefore yields an empty
		/// collection.
		/// </summary>
		public static StringCollection GetAvailableStatisticsView(string viewType)
		{
			return StatisticsData.GetAvailableStatisticsView(StatisticsData.GetChartTypeFromString(viewType));
		}
		
		/// <summary>
		/// Each label returned here is matched exactly by GetViewTypeFromString, so view labels
		/// round-trip back to the same enum value. Unlisted types return "Unavailable".
		/// </summary>
		private static string GetStringFromViewType(StatisticsViewType type)
		{
			switch(type)
			{
				case StatisticsViewType.Area2D:
					return "Area 2D";
				case StatisticsViewType.Area3D:
					return "Area 3D";
				case StatisticsViewType.Column2D:
					return "Column 2D";
				case StatisticsViewType.Column3D:
					return "Column 3D";
				case StatisticsViewType.Pie2D:
					return "Pie 2D";
				case StatisticsViewType.Pie3D:
					return "Pie 3D";
				case StatisticsViewType.MSLine:
					return "MS Line";
				case StatisticsViewType.MSColumn:
					return "MS Column";
				case StatisticsViewType.MSColumn2D:
					return "MS Column 2D";
				case StatisticsViewType.Doughnut:
					return "Doughnut";
				case StatisticsViewType.Pipe:
					return "Pipe";
				case StatisticsViewType.Line:
					return "Line";
			}
			return "Unavailable";
		}

		/// <summary>
		/// Exact, case-sensitive match. A null or unknown label returns None.
		/// </summary>
		public static StatisticsViewType GetViewTypeFromString(string type)
		{
			switch(type)
			{
				case "Area 2D":			return StatisticsViewType.Area2D;
				case "Area 3D":			return StatisticsViewType.Area3D;
				case "Column 2D":		return StatisticsViewType.Column2D;
				case "Column 3D":		return StatisticsViewType.Column3D;
				case "Pie 2D":			return StatisticsViewType.Pie2D;
				case "Pie 3D":			return StatisticsViewType.Pie3D;
				case "MS Line":			return StatisticsViewType.MSLine;
				case "MS Column":		return StatisticsViewType.MSColumn;
				case "MS Column 2D":	return StatisticsViewType.MSColumn2D;
				case "Doughnut":		return StatisticsViewType.Doughnut;
				case "Line":			return StatisticsViewType.Line;
				case "Pipe":			return StatisticsViewType.Pipe;
				default:				return StatisticsViewType.None;
			}
		}

		/// <summary>
		/// Chart file base name for each view. Column3D maps to "FC2Column", with no "3D" suffix.
		/// None or any unlisted view returns "Unavailable" instead of a file name.
		/// </summary>
		public static string GetSwfFileName(StatisticsViewType type)
		{
			switch(type)
			{
				case StatisticsViewType.Area2D:
					return "FC2Area2D";
				case StatisticsViewType.Area3D:
					return "FC2Area3D";
				case StatisticsViewType.Column2D:
					return "FC2Column2D";
				case StatisticsViewType.Column3D:
					return "FC2Column";
				case StatisticsViewType.Pie2D:
					return "FC2Pie2D";
				case StatisticsViewType.Pie3D:
					return "FC2Pie3D";
				case StatisticsViewType.MSLine:
					return "FC2MSLine";
				case StatisticsViewType.MSColumn:
					return "FC2MSColumn";
				case StatisticsViewType.MSColumn2D:
					return "FC2MSColumn2D";
				case StatisticsViewType.Doughnut:
					return "FC2Doughnut";
				case StatisticsViewType.Pipe:
					return "FC2Pipe";
				case StatisticsViewType.Line:
					return "FC2Line";
			}

			return "Unavailable";
		}

		/// <summary>
		/// Returns '#'-prefixed hex colors. An unlisted value returns the text "Unavailable" rather
		/// than a color.
		/// </summary>
		public static string GetStatisticsColor(StatisticsColors color)
		{
			switch(color)
			{	
				case StatisticsColors.H2K:
					return "#f5d500";
				case StatisticsColors.H7K:
					return "#ff6c00";
				case StatisticsColors.H12K:
					return "#f13021";
				case StatisticsColors.H16K:
					return "#a42235";
				case StatisticsColors.H22K:
					return "#f63032";
				case StatisticsColors.H27K:
					return "#dc0082";
				case StatisticsColors.H33K:
					return "#a600a8";
				case StatisticsColors.H39K:
					return "#0059be";
				case StatisticsColors.H50K:
					return "#00b3df";
				case StatisticsColors.H54K:
					return "#00854e";
				case StatisticsColors.H58K:
					return "#2a5c35";
				case StatisticsColors.H66K:
					return "#6ab700";
			}
			return "Unavailable";
		}

		/// <summary>
		/// Exact, case-sensitive match; for the four listed values it is the inverse of
		/// GetStringFromStatisticsType. Anything else, null included, gives None.
		/// </summary>
		public static StatisticsType GetStatisticsTypeFromString(string type)
		{
			switch(type)
			{
				case "Daily":
					return StatisticsType.Daily;
				case "Weekly":
					return StatisticsType.Weekly;
				case "Monthly":
					return StatisticsType.Monthly;
				case "Custom":
					return StatisticsType.Custom;
			}
			return StatisticsType.None;
		}

		/// <summary>
		/// Inverse of GetStatisticsTypeFromString for Daily, Weekly, Monthly and Custom; None and
		/// others give "Unavailable".
		/// </summary>
		public static string GetStringFromStatisticsType(StatisticsType type)
		{
			switch(type)
			{
				case StatisticsType.Daily:
					return "Daily";
				case StatisticsType.Weekly:
					return "Weekly";
				case StatisticsType.Monthly:
					return "Monthly";
				case StatisticsType.Custom:
					return "Custom";
			}
			return "Unavailable";
		}

		//************************************
		// Application Names Table
		//************************************
		// HashApplications - Contains the application names without extension 
		private static Hashtable hashApplications = null;

		/// <summary>
		/// Exposes the shared table itself, not a copy, so callers see later reloads and can change
		/// its contents. It is null until FillApplicationHash finds the file.
		/// </summary>
		public static Hashtable HashApplications
		{
			get {return hashApplications;}			
		}

		/// <summary>
		/// When the file is missing nothing changes: the table stays null on a first call, or keeps
		/// its previous contents on a later one. When the file exists, the table is replaced before
		/// parsing. A parse error therefore leaves an empty table, and a duplicate "exe" value
		/// makes Hashtable.Add throw, leaving a partly filled table.
		/// </summary>
		public static void FillApplicationHash()
		{
			string fileApplicationsName = ApplicationConfiguration.PathApplicationNameFile;

			if (File.Exists(fileApplicationsName))
			{
				// Reset Hash
				hashApplications = new Hashtable();

				// Load File
				XmlDocument doc = new XmlDocument();
				XmlTextReader reader = new XmlTextReader(fileApplicationsName);
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched.
				reader.XmlResolver = null;
				try
				{
					reader.Read();
					doc.Load(reader);		
				}
				finally
				{
					// The file handle is released even when parsing throws; the exception still
					// propagates to the caller.
					reader.Close();
				}

				// Get Root Node
				XmlNode rootNode = doc.DocumentElement;			
				// The foreach casts every child node to XmlElement, so a comment or other
				// non-element child under the root throws InvalidCastException. Each element
				// supplies its "exe" attribute as the key and its "name" attribute as the value.
				foreach (XmlElement appNameNode in rootNode.ChildNodes)
				{				
					// Add Key-Value to Hashtable
					hashApplications.Add(appNameNode.GetAttribute("exe"),
										 appNameNode.GetAttribute("name")
										);
				}
			}
		}

		/// <summary>
		/// Falls back to returning strExeName unchanged when the table is not loaded or lacks the
		/// key. Lookups are case-sensitive under Hashtable's default comparer. A null strExeName on
		/// a loaded table makes ContainsKey throw ArgumentNullException.
		/// </summary>
		public static string GetApplicationName(string strExeName)
		{
			if (hashApplications == null || ! hashApplications.ContainsKey(strExeName))
			{
				return strExeName;
			}
			else
			{
				return hashApplications[strExeName].ToString();
			}
		}

		/// <summary>
		/// True only when the table is loaded and holds the exact key.
		/// </summary>
		public static bool ExistsApplicationName(string strExeName)
		{
			if (hashApplications != null && hashApplications.ContainsKey(strExeName))
				return true;
			else
				return false;
		}

		//************************************
		// Idle Applications
		//************************************
		// IdleApplications - Contains the names of applications after which that report time 
		//                    is considered idle 
		public static ArrayList IdleApplications = null;

		/// <summary>
		/// Each call replaces the list with the same two entries. Until the first call
		/// IdleApplications is null, and being a public field, any caller can replace or edit it.
		/// </summary>
		public static void FillIdleApplication()
		{
			IdleApplications = new ArrayList();
			IdleApplications.Add("idle");
			IdleApplications.Add("logon.scr");
		}
	}

	/// <summary>
	/// One user's value in a custom application comparison. Value is either a number or an "H:M"
	/// duration, the forms ValueComparer parses.
	/// </summary>
	public class StatisticsCustomApplication
	{
		private string _userName;
		private string _value;
		public string UserName
		{			
			get {return _userName;}
			set {_userName = value;}
		}
		public string Value
		{
			get {return _value;}
			set {_value = value;}
		}
		public StatisticsCustomApplication () {}
	}

	/// <summary>
	/// Elements must be StatisticsCustomApplication objects; it sorts the same way as the other
	/// collections here.
	/// </summary>
	public class StatisticsCustomApplicationCollection : ArrayList
	{
		#region Inner Types
		public enum CustomApplicationFields
		{
			UserName,
			Value
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Ascending sort by the chosen field, then a full reversal for descending order. An
		/// unlisted field value skips sorting.
		/// </summary>
		public new void Sort(CustomApplicationFields sortField, bool isAscending)
		{
			switch(sortField)
			{
				case CustomApplicationFields.UserName:
					this.Sort(new UserNameComparer());
					break;
				case CustomApplicationFields.Value:
					this.Sort(new ValueComparer());
					break;
			}

			// If Ascending is false must reverse it
			if (isAscending == false)
				this.Reverse();
		}
		#endregion

		#region Comparers		
		/// <summary>
		/// Culture-sensitive string order on UserName. A null UserName on x throws
		/// NullReferenceException.
		/// </summary>
		sealed class UserNameComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsCustomApplication u1 = (StatisticsCustomApplication)x;
				StatisticsCustomApplication u2 = (StatisticsCustomApplication)y;
				return u1.UserName.CompareTo(u2.UserName);
			}
		}
		/// <summary>
		/// Plain numbers are compared as floats and "H:M" values as total minutes. The format is
		/// chosen from x's Value, so both rows must share it.
		/// </summary>
		sealed class ValueComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsCustomApplication c1 = (StatisticsCustomApplication)x;
				StatisticsCustomApplication c2 = (StatisticsCustomApplication)y;

				// check for viewtype percentage
				if (c1.Value.IndexOf(":") < 0)
				{
					float val1 = float.Parse(c1.Value);
					return val1.CompareTo(float.Parse(c2.Value));
				}
				
				// convert hours to minutes;
				int val1ToMin = int.Parse(c1.Value.Split(':') [0]) * 60;
				int val1Min = val1ToMin + int.Parse(c1.Value.Split(':') [1]);

				int val2ToMin = int.Parse(c2.Value.Split(':') [0]) * 60;
				int val2Min = val2ToMin + int.Parse(c2.Value.Split(':') [1]);

				return val1Min.CompareTo(val2Min);
			}
		}
		#endregion
	}

	/// <summary>
	/// One domain's value in browser activity; Value takes the number or "H:M" forms that
	/// ValueComparer parses.
	/// </summary>
	public class StatisticsIEActivity
	{
		private string _domain;
		private string _value;
		public string Domain
		{			
			get {return _domain;}
			set {_domain = value;}
		}
		public string Value
		{
			get {return _value;}
			set {_value = value;}
		}
		public StatisticsIEActivity () {}
	}

	/// <summary>
	/// Elements must be StatisticsIEActivity objects, or the comparers' casts throw.
	/// </summary>
	public class StatisticsIEActivityCollection : ArrayList
	{
		#region Inner Types
		public enum IEActivityFields
		{
			Domain,
			Value
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Ascending sort with the field's comparer, reversed when isAscending is false.
		/// </summary>
		public new void Sort(IEActivityFields sortField, bool isAscending)
		{
			switch(sortField)
			{
				case IEActivityFields.Domain:
					this.Sort(new DomainComparer());
					break;
				case IEActivityFields.Value:
					this.Sort(new ValueComparer());
					break;
			}

			// If Ascending is false must reverse it
			if (isAscending == false)
				this.Reverse();
		}
		#endregion

		#region Comparers		
		/// <summary>
		/// Culture-sensitive string order on Domain.
		/// </summary>
		sealed class DomainComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsIEActivity u1 = (StatisticsIEActivity)x;
				StatisticsIEActivity u2 = (StatisticsIEActivity)y;
				return u1.Domain.CompareTo(u2.Domain);
			}
		}
		/// <summary>
		/// Same number-or-duration parsing as the other ValueComparers. For example "1:05" is 65
		/// minutes and sorts after "0:59", which is 59.
		/// </summary>
		sealed class ValueComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsIEActivity c1 = (StatisticsIEActivity)x;
				StatisticsIEActivity c2 = (StatisticsIEActivity)y;

				// check for viewtype percentage
				if (c1.Value.IndexOf(":") < 0)
				{
					float val1 = float.Parse(c1.Value);
					return val1.CompareTo(float.Parse(c2.Value));
				}
				
				// convert hours to minutes;
				int val1ToMin = int.Parse(c1.Value.Split(':') [0]) * 60;
				int val1Min = val1ToMin + int.Parse(c1.Value.Split(':') [1]);

				int val2ToMin = int.Parse(c2.Value.Split(':') [0]) * 60;
				int val2Min = val2ToMin + int.Parse(c2.Value.Split(':') [1]);

				return val1Min.CompareTo(val2Min);
			}
		}
		#endregion
	}

	/// <summary>
	/// Creates one bucket per hour, so index i holds the bucket whose Hour is i, from 0 to
	/// HOURS_PER_DAY - 1. Code can therefore index the list directly by hour.
	/// </summary>
	public class StatisticsActivitySTDArrayList : ArrayList
	{
		public StatisticsActivitySTDArrayList()
		{
			for (int i = 0; i < Constants.HOURS_PER_DAY; i++)
			{
				this.Add(new StatisticsActivitySTD(i));
			}
		}
	}

	/// <summary>
	/// Creates one bucket per weekday; the index follows GetWeekdayIndex, with Monday at 0.
	/// </summary>
	public class StatisticsActivitySWArrayList : ArrayList
	{
		public StatisticsActivitySWArrayList()
		{
			for (int i = 0; i < Constants.WEEKDAYS; i++)
			{
				this.Add(new StatisticsActivitySW(i));
			}
		}
	}
	
	/// <summary>
	/// Per-weekday running totals of active, idle and overtime amounts, plus a day count NDays,
	/// presumably used to turn the totals into averages.
	/// </summary>
	public class StatisticsActivitySW
	{		
		#region Fields
		private float _time_active; 
		private float _time_idle;
		private float _time_over;	
		private int   _n_days;

		/// <summary>
		/// Starts every total and the day count at zero.
		/// </summary>
		public StatisticsActivitySW(int Day)
		{
			this.TimeActive = 0;
			this.TimeIdle   = 0;
			this.TimeOver   = 0;	
			this.NDays		= 0;					
		}
		#endregion
		
		public StatisticsActivitySW() {}

		#region Properties
		public int NDays
		{
			get {return _n_days;}
			set {_n_days = value;}
		}
		public float TimeActive
		{
			get {return _time_active;}
			set {_time_active = value;}
		}
		public float TimeIdle
		{
			get {return _time_idle;}
			set {_time_idle = value;}
		}
		public float TimeOver
		{
			get {return _time_over;}
			set {_time_over = value;}
		}
		#endregion

		/// <summary>
		/// Monday-first index from 0 to 6, unlike DayOfWeek, which counts Sunday as 0. For example
		/// Sunday → 6 and Monday → 0. A value outside the seven days returns 0.
		/// </summary>
		public static int GetWeekdayIndex(System.DayOfWeek day)
		{
			switch(day)
			{
				case DayOfWeek.Monday:
					return 0;
				case DayOfWeek.Tuesday:
					return 1;
				case DayOfWeek.Wednesday:
					return 2;
				case DayOfWeek.Thursday:
					return 3;
				case DayOfWeek.Friday:
					return 4;
				case DayOfWeek.Saturday:
					return 5;
				case DayOfWeek.Sunday:
					return 6;
			}
			return 0;
		}
	}
	/// <summary>
	/// Totals for a single hour of the day, with Hour recording which hour it is.
	/// </summary>
	public class StatisticsActivitySTD
	{		
		#region Fields
		private int _hour;
		private float _time_active; 
		private float _time_idle;
		private float _time_over;		

		/// <summary>
		/// Records the hour and zeroes the three totals.
		/// </summary>
		public StatisticsActivitySTD(int Hour)
		{
			this.Hour       = Hour;
			this.TimeActive = 0;
			this.TimeIdle   = 0;
			this.TimeOver   = 0;			
		}
		#endregion
		
		public StatisticsActivitySTD() {}

		#region Properties
		public int Hour
		{
			get {return _hour;}
			set {_hour = value;}
		}
		public float TimeActive
		{
			get {return _time_active;}
			set {_time_active = value;}
		}
		public float TimeIdle
		{
			get {return _time_idle;}
			set {_time_idle = value;}
		}
		public float TimeOver
		{
			get {return _time_over;}
			set {_time_over = value;}
		}
		#endregion
	}
	/// <summary>
	/// One application row: a numeric Value and Percentage, an Hours string holding a number or
	/// "H:M", and browser and document type tags.
	/// </summary>
	public class StatisticsActivityApp
	{		
		#region Fields
		private string _name;
		private float _value;
		private float _percentage;
		private string _hours;

		private BrowserType _type;
		private DocumentType _doc_type;
		public StatisticsActivityApp() {}
		#endregion
		
		#region Properties
		public string Name
		{			
			get {return _name;}
			set {_name = value;}
		}
		public float Value
		{
			get {return _value;}
			set {_value = value;}
		}
		public float Percentage
		{
			get {return _percentage;}
			set {_percentage = value;}
		}
		public string Hours
		{
			get {return _hours;}
			set {_hours = value;}
		}
		public BrowserType Type
		{
			get {return _type;}
			set {_type = value;}
		}
		public DocumentType DocType
		{
			get {return _doc_type;}
			set {_doc_type = value;}
		}
		#endregion
	}

	/// <summary>
	/// Per-user activity figures kept as preformatted strings, plus Av counterparts and a numeric
	/// Activity value.
	/// </summary>
	public class StatisticsUsersActivity
	{		
		#region Fields
		private string _user;
		private string _on;
		private string _active;
		private string _idle;
		private string _online;
		private string _overtime;

		private string _active_av;
		private string _idle_av;
		private string _online_av;
		private string _overtime_av;
		
		private float _activity;

		public StatisticsUsersActivity() {}
		#endregion

		#region Properties
		public string User
		{			
			get {return _user;}
			set {_user = value;}
		}
		public string On
		{
			get {return _on;}
			set {_on = value;}
		}
		public string Active
		{
			get {return _active;}
			set {_active = value;}
		}
		public string Idle
		{
			get {return _idle;}
			set {_idle = value;}
		}
		public string Online
		{
			get {return _online;}
			set {_online = value;}
		}
		public string Overtime
		{
			get {return _overtime;}
			set {_overtime = value;}
		}
		public string ActiveAv
		{			
			get {return _active_av;}
			set {_active_av = value;}
		}
		public string IdleAv
		{
			get {return _idle_av;}
			set {_idle_av = value;}
		}
		public string OnlineAv
		{
			get {return _online_av;}
			set {_online_av = value;}
		}
		public string OvertimeAv
		{
			get {return _overtime_av;}
			set {_overtime_av = value;}
		}
		public float Activity
		{
			get {return _activity;}
			set {_activity = value;}
		}
		#endregion
	}

	/// <summary>
	/// Elements must be StatisticsActivityApp objects. Name and Hours sort by parsing or comparing
	/// text, while Value and Percentage compare floats directly.
	/// </summary>
	public class StatisticsActivityAppCollection : ArrayList
	{
		#region Inner Types
		public enum ActivityAppFields
		{
			Name,
			Value,
			Percentage,
			Hours
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Ascending sort with the chosen comparer, then reversed for descending order. An unlisted
		/// field value skips sorting.
		/// </summary>
		public new void Sort(ActivityAppFields sortField, bool isAscending)
		{
			switch(sortField)
			{
				case ActivityAppFields.Name:
					this.Sort(new NameComparer());
					break;
				case ActivityAppFields.Value:
					this.Sort(new ValueComparer());
					break;
				case ActivityAppFields.Percentage:
					this.Sort(new PercentageComparer());
					break;
				case ActivityAppFields.Hours:
					this.Sort(new HoursComparer());
					break;
			}

			// If Ascending is false must reverse it
			if (isAscending == false)
				this.Reverse();
		}
		#endregion

		#region Comparers
		sealed class NameComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsActivityApp u1 = (StatisticsActivityApp)x;
				StatisticsActivityApp u2 = (StatisticsActivityApp)y;
				return u1.Name.CompareTo(u2.Name);
			}
		}
		/// <summary>
		/// Direct float comparison; under float.CompareTo, NaN sorts before every number.
		/// </summary>
		sealed class ValueComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsActivityApp c1 = (StatisticsActivityApp)x;
				StatisticsActivityApp c2 = (StatisticsActivityApp)y;
               				
                return c1.Value.CompareTo(c2.Value);
			}
		}
		sealed class PercentageComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsActivityApp c1 = (StatisticsActivityApp)x;
				StatisticsActivityApp c2 = (StatisticsActivityApp)y;

				return c1.Percentage.CompareTo(c2.Percentage);
			}
		}
		/// <summary>
		/// Hours is a plain number or "H:M"; x decides which, so both rows must match. For example
		/// "10:00" (600 minutes) sorts after "9:59" (599 minutes).
		/// </summary>
		sealed class HoursComparer: IComparer
		{
			public int Compare(object x, object y) 
			{
				StatisticsActivityApp c1 = (StatisticsActivityApp)x;
				StatisticsActivityApp c2 = (StatisticsActivityApp)y;

				// check for viewtype percentage
				if (c1.Hours.IndexOf(":") < 0)
				{
					float val1 = float.Parse(c1.Hours);
					return val1.CompareTo(float.Parse(c2.Hours));
				}
				
				// convert hours to minutes;
				int val1ToMin = int.Parse(c1.Hours.Split(':') [0]) * 60;
				int val1Min = val1ToMin + int.Parse(c1.Hours.Split(':') [1]);

				int val2ToMin = int.Parse(c2.Hours.Split(':') [0]) * 60;
				int val2Min = val2ToMin + int.Parse(c2.Hours.Split(':') [1]);

				return val1Min.CompareTo(val2Min);
			}
		}

		#endregion
	}
}
