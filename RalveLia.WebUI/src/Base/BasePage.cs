/*
 * Turns a selection in the period drop-down into a date range and passes it to a grid-filling hook
 * that derived pages override; it also keeps sort state in ViewState and sorts application names
 * into document or browser groups. FillDdlPeriod loads ddlTime with the codes "0" to "11".
 * GetPeriodStartDate, GetPeriodEndDate and Refresh all switch on ddlTime.SelectedValue, so their
 * code-to-date mappings must agree. Code "9" reads CDateFrom and CDateTo from Session, and Refresh
 * also parses CISat and CISun from Session, so those keys must be set before these methods run.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SystemFramework;
using Common.Data;

namespace RalveLia.WebUI.Base
{
	public class BasePage: System.Web.UI.Page
	{
		/// <summary>
		/// Nothing in this class assigns it, yet every period method uses it, so a derived page
		/// must bind a control to it before those methods are called.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlTime;

		public BasePage()
		{ }

		protected string SortField
		{
			get
			{
				// With nothing stored, the getter returns an empty string, which matches no column
				// name.
				object field = ViewState["SortField"];
				if (field == null)
					return (string.Empty);
				return (string)field;
			}

			set
			{
				// Setting the same field a second time flips the direction, so a second click on a
				// column reverses it, while a new field keeps the current direction. To force a
				// direction, assign SortAscending after SortField.
				if (value == SortField)
					SortAscending = !SortAscending;
				ViewState["SortField"] = value;
			}
		}

		protected bool SortAscending
		{
			get
			{
				object asc = ViewState["SortAscending"];
				// Ascending is the default until a value is stored.
				if (asc == null)
					return true;
				return (bool)asc;
			}

			set
			{
				ViewState["SortAscending"] = value;
			}
		}

		////////////////////////////////////////////////////
		/// <summary> 
		/// Procedure that fills the period drop down list with the selectable time periods.
		/// </summary>
		protected void FillDdlPeriod()
		{
			try
			{
				// The list is cleared first so that repeated calls do not stack duplicate items.
				ddlTime.Items.Clear();
				Translator translator = Translator.CreateTranslator();

				// The item values are the codes the period methods switch on, and they are not in
				// display order: "1" is today, "0" is yesterday, and "10" and "11" are the week
				// options.
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_TODAY"], "1"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_YESTERDAY"], "0"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_THIS_WEEK"], "10"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_LAST_WEEK"], "11"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_7DAYS"], "2"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_14DAYS"], "3"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_30DAYS"], "4"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_60DAYS"], "5"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_3MONTHS"], "6"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_6MONTHS"], "7"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_12MONTHS"], "8"));
				ddlTime.Items.Add(new ListItem(translator["DDL_PERIOD_USERDEFINED"], "9"));
			}
			catch
			{
				// This path is reached if creating the translator or any lookup throws; the
				// English labels carry the same value codes.
				ddlTime.Items.Add(new ListItem("Today", "1"));
				ddlTime.Items.Add(new ListItem("Yesterday", "0"));
				ddlTime.Items.Add(new ListItem("This Week", "10"));
				ddlTime.Items.Add(new ListItem("Last Week", "11"));
				ddlTime.Items.Add(new ListItem("Last 7 days", "2"));
				ddlTime.Items.Add(new ListItem("Last 14 days", "3"));
				ddlTime.Items.Add(new ListItem("Last 30 days", "4"));
				ddlTime.Items.Add(new ListItem("Last 60 days", "5"));
				ddlTime.Items.Add(new ListItem("Last 3 months", "6"));
				ddlTime.Items.Add(new ListItem("Last 6 months", "7"));
				ddlTime.Items.Add(new ListItem("Last 12 months", "8"));
				ddlTime.Items.Add(new ListItem("User defined", "9"));
			}
		}

		////////////////////////////////////////////////////
		/// <summary> 
		/// Function that returns the end date of the selected period.
		/// </summary>
		protected DateTime GetPeriodEndDate()
		{
			// "0" (yesterday) ends yesterday, "9" ends at the user's chosen date and "11" ends last
			// week on Sunday, as in Refresh. Every other code ends today.
			if (ddlTime.SelectedValue == "0")
				return DateTime.Today.AddDays(-1);
			else if (ddlTime.SelectedValue == "11")
				return GetLastWeekEnd(DateTime.Today);
			else if (ddlTime.SelectedValue == "9")
				return (DateTime)Session["CDateTo"];
			else
				return DateTime.Today;
		}

		////////////////////////////////////////////////////
		/// <summary> 
		/// Function that returns the start date of the selected period.
		/// </summary>
		protected DateTime GetPeriodStartDate()
		{
			// The start is counted back from today, e.g. "6" gives today minus 90 days; code "9"
			// uses the stored custom start.
			switch (ddlTime.SelectedValue)
			{
				case "0":  return DateTime.Today.AddDays(-1);
				case "1":  return DateTime.Today;
				case "2":  return DateTime.Today.AddDays(-7);
				case "3":  return DateTime.Today.AddDays(-14);
				case "4":  return DateTime.Today.AddDays(-30);
				case "5":  return DateTime.Today.AddDays(-60);
				case "6":  return DateTime.Today.AddDays(-90);
				case "7":  return DateTime.Today.AddDays(-180);
				case "8":  return DateTime.Today.AddDays(-365);
				case "9":  return (DateTime)Session["CDateFrom"];
				case "10":  return GetThisWeekStart(DateTime.Today);
				case "11":  return GetLastWeekStart(DateTime.Today);
			}
			// An unknown or empty selection falls back to today.
			return DateTime.Today;
		}

		protected DateTime GetThisWeekStart(DateTime dt)
		{
			int offset = 0;
			
			// Steps back one day at a time until Monday, so offset ends between 0 and 6; on a
			// Wednesday it stops at 2, and on a Monday it returns today.
			while(dt.AddDays(-offset).DayOfWeek != DayOfWeek.Monday)
				offset++;
			
			return dt.AddDays(-offset);
		}

		protected DateTime GetLastWeekStart(DateTime dt)
		{
			// Starting 7 days back lands in the previous week, then steps further back to its
			// Monday, so offset is between 7 and 13; on a Wednesday it stops at 9.
			int offset = 7;
			
			while(dt.AddDays(-offset).DayOfWeek != DayOfWeek.Monday)
				offset++;

			return dt.AddDays(-offset);
		}

		protected DateTime GetLastWeekEnd(DateTime dt)
		{
			int offset = 7;

			// Starts 7 days back and walks forward toward today until Sunday, so offset is between
			// 1 and 7; on a Wednesday it stops at 3, six days after the Monday from
			// GetLastWeekStart, and on a Sunday it returns the Sunday a week ago.
			while(dt.AddDays(-offset).DayOfWeek != DayOfWeek.Sunday)
				offset--;

			return dt.AddDays(-offset);
		}

		/// <summary> 
		/// Procedure that sets precise date interval for chart and grid omiting Saturday and Sunday if required.
		/// </summary>
		protected void Refresh()
		{
			// This method uses the same code-to-range mapping as the two getters but passes the
			// result to FillDataGrid. A code that matches no case makes no call. The weekend flags
			// come from Session values read as text, so a missing CISat or CISun throws.
			switch (ddlTime.SelectedValue)
			{
				case "0":
					// Yesterday is passed as both start and end, giving a one-day range.
					FillDataGrid(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1),
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "1":
					FillDataGrid(DateTime.Today, DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "2":
					FillDataGrid(DateTime.Today.AddDays(-7), DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "3":
					FillDataGrid(DateTime.Today.AddDays(-14), DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "4":
					FillDataGrid(DateTime.Today.AddDays(-30), DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "5":
					FillDataGrid(DateTime.Today.AddDays(-60), DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "6":
					FillDataGrid(DateTime.Today.AddDays(-90), DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "7":
					FillDataGrid(DateTime.Today.AddDays(-180), DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "8":
					FillDataGrid(DateTime.Today.AddDays(-365), DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "9":
					FillDataGrid((DateTime)Session["CDateFrom"], (DateTime)Session["CDateTo"],
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "10":
					FillDataGrid(GetThisWeekStart(DateTime.Today), DateTime.Today,
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
				case "11":
					// Spans last week from Monday to Sunday, sharing the day-walking helpers with
					// the getters.
					FillDataGrid(GetLastWeekStart(DateTime.Today), GetLastWeekEnd(DateTime.Today),
						bool.Parse(Session["CISat"].ToString()),
						bool.Parse(Session["CISun"].ToString()));
					break;
			}
		}

		/// <summary> 
		/// Procedure that fills dataGrid with loged content between dtFrom and dtTo.
		/// </summary>
		protected virtual void FillDataGrid(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun)
		{
			//w8 for overrides
		}

		////////////////////////////////////////////////////
		/// <summary> 
		/// Function that returns true if app is document related.
		/// </summary>
		protected bool IsDocumentApplication(string strApp)
		{
			// Lowercases the name, then matches substrings anywhere in it, e.g. "Microsoft Word -
			// report" matches "word"; a name containing "access" anywhere also counts. An empty
			// name returns false, and a null name throws at ToLower.
			strApp = strApp.ToLower();
			if (strApp.IndexOf("word") >= 0)
				return true;
			if (strApp.IndexOf("adobe") >= 0)
				return true;
			if (strApp.IndexOf("notepad") >= 0)
				return true;
			if (strApp.IndexOf("frontpage") >= 0)
				return true;
			if (strApp.IndexOf("powerpoint") >= 0)
				return true;
			if (strApp.IndexOf("access") >= 0)
				return true;
			if (strApp.IndexOf("visio") >= 0)
				return true;
			if (strApp.IndexOf("outlook express") >= 0)
				return true;
			if (strApp.IndexOf("cinema 4d") >= 0)
				return true;
			if (strApp.IndexOf("coreldraw") >= 0)
				return true;
			if (strApp.IndexOf("archicad") >= 0)
				return true;
			if (strApp.IndexOf("corel photo-paint") >= 0)
				return true;
			if (strApp.IndexOf("openoffice") >= 0)
				return true;
			if (strApp.IndexOf("gimp") >= 0)
				return true;
			return false;
		}

		////////////////////////////////////////////////////
		/// <summary> 
		/// Function that returns true if app is internet browser.
		/// </summary>
		protected bool IsInternetApplication(string strApp)
		{
			// Uses the same lowercase substring test as IsDocumentApplication, e.g. "Mozilla
			// Firefox" matches at "firefox"; a name matching none of the entries returns false.
			strApp = strApp.ToLower();
			if (strApp.IndexOf("internet explorer") >= 0)
				return true;
			if (strApp.IndexOf("opera") >= 0)
				return true;
			if (strApp.IndexOf("firefox") >= 0)
				return true;
			if (strApp.IndexOf("netscape") >= 0)
				return true;
			if (strApp.IndexOf("mozilla") >= 0)
				return true;
			if (strApp.IndexOf("avant") >= 0)
				return true;
			return false;
		}
	}
}
