/*
 * Shows an attendance report as a sortable grid, filtered by a time period, a Saturday/Sunday
 * toggle and the user name held in session. Each choice (period code, weekend flags, selected
 * user, custom date range) is written to session and read back on later requests, so the page
 * restores the last view. Control events record the new choice and then call Refresh; Page_Load
 * calls Refresh and SetDate on requests that are not Obout callbacks. FillDataGrid is the override
 * that loads the rows: it fetches them through LogManager, sorts them in memory by SortField and
 * binds them to dtgAtt.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using OboutInc.Postback;
using System.Drawing.Printing;

namespace RalveLia.WebUI.Statistics
{
	/// <summary>
	/// Summary description for attendance.
	/// </summary>
	public class attendance : RalveLia.WebUI.Base.BasePage
	{
		protected System.Web.UI.WebControls.TextBox txtDateFrom;
		protected System.Web.UI.WebControls.TextBox txtDateTo;
		protected System.Web.UI.WebControls.Panel pnlCustomDate;
		protected System.Web.UI.WebControls.CheckBox chkSat;
		protected System.Web.UI.WebControls.CheckBox chkSun;
		protected System.Web.UI.WebControls.DataGrid dtgAtt;
		protected System.Web.UI.WebControls.LinkButton btnLogout;

		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lblInclude;
		protected System.Web.UI.WebControls.Button btnPrintVer;
		/// <summary>
		/// One LogManager per page instance, used only by FillDataGridAtt to fetch attendance rows.
		/// </summary>
		private BusinessFacade.Statistics.LogManager logManager = new BusinessFacade.Statistics.LogManager();

		/// <summary>
		/// Public so the page can read it. It starts as the untranslated default, Page_Load
		/// replaces it with the translated header and may append the encoded user name.
		/// </summary>
		public string strPageHeader = "Attendance";
		protected System.Web.UI.WebControls.Label lblOvertime;
		protected OboutInc.Postback.Postback pb;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// An Obout callback takes a separate path and only stores the picked user. It skips
			// translation, session restore and the grid refresh.
			if (pb.IsPostback)
			{
				// Do something related to data transfer
				try
				{
					// pb.Data is expected as "name#id". Data without a '#' makes the index 1 split
					// throw, and the empty catch swallows it. In that case the name may already be
					// stored while the id keeps its old value.
					Session["CUserName"] = pb.Data.Split('#')[0];
					Session["CUserID"] = pb.Data.Split('#')[1];
				}
				catch {}
			}
			else
			{
				Session["CPage"] = "Attendance";

				SystemFramework.Translator tr;
				// Any translator failure leaves the remaining labels and column headers with their
				// markup text instead of breaking the page.
				try
				{
					tr = SystemFramework.Translator.CreateTranslator();

					lblTimePeriod.Text = tr["LBL_TIME_PERIOD"];
					lblFrom.Text = tr["LBL_FROM"];
					lblTo.Text = tr["LBL_TO"];
					btnPrintVer.Text = tr["BTN_PRINTABLE_VERSION"];
					lblInclude.Text = tr["LBL_INCLUDE"];
					chkSat.Text = tr["CHK_SATURDAYS"];
					chkSun.Text = tr["CHK_SUNDAYS"];
					btnLogout.Text = tr["BTN_LOGOUT"];
	
					// Header indexes 0 to 5 must match the grid's column order; the same indexes
					// are used for widths in dtgAtt_ItemDataBound.
					dtgAtt.Columns[0].HeaderText = tr["DTG_HEADER_USER"];
					dtgAtt.Columns[1].HeaderText = tr["DTG_HEADER_DATE"];
					dtgAtt.Columns[2].HeaderText = tr["DTG_HEADER_START_WORK"];
					dtgAtt.Columns[3].HeaderText = tr["DTG_HEADER_END_WORK"];
					dtgAtt.Columns[4].HeaderText = tr["DTG_HEADER_TOTAL_WORK"];
					dtgAtt.Columns[5].HeaderText = tr["DTG_HEADER_OVERTIME"];

					strPageHeader = tr["HDR_ATTENDANCE"];
					lblOvertime.Text = tr["LBL_OVERTIME_NOTE"];
		
				}
				catch
				{

				}

				// On the first request, the period list is filled before its value is restored,
				// because setting SelectedValue needs the items to exist.
				if (!Page.IsPostBack)
				{
					FillDdlPeriod();
					
					if (Session["CTime"] != null)
					{
						ddlTime.SelectedValue = Session["CTime"].ToString();
					}

					// Each weekend flag is restored from session, or defaulted to false and
					// written back, so later reads of CISat/CISun can call bool.Parse without a
					// null check.
					if (Session["CISat"] != null)
					{			
						chkSat.Checked = bool.Parse(Session["CISat"].ToString());
					}
					else
					{
						chkSat.Checked = false;
						Session["CISat"] = chkSat.Checked;
					}
					if (Session["CISun"] != null)
					{			
						chkSun.Checked = bool.Parse(Session["CISun"].ToString());
					}
					else
					{
						chkSun.Checked = false;
						Session["CISun"] = chkSun.Checked;
					}
					
					// Every first visit resets the sort to Name ascending, whatever sort was used
					// before.
					SortField= Common.Data.StatisticsAttendanceCollection.AttendanceFields.Name.ToString();
					SortAscending = true;
				}
				else
				{
					// CTimeUD is a one-shot override. It is copied into CTime and the dropdown,
					// then cleared so that it is applied only once.
					if (Session["CTimeUD"] != null)
					{			
						Session["CTime"] = Session["CTimeUD"];
						ddlTime.SelectedValue = Session["CTimeUD"].ToString();
						Session["CTimeUD"] = null;
					}

				}
				if (Session["CUserName"] != null)
				{
					// Encoded because the name comes from session data that may have arrived
					// through the callback.
					strPageHeader  += " - " + HttpUtility.HtmlEncode(Session["CUserName"].ToString());
				}
				// Refresh data grid
				Refresh();
				// Refresh custom date text bodxes
				SetDate();
			}
		}

		private void FillDataGridAtt(DateTime dtStart, DateTime dtEnd, string userName, bool includeSat, bool includeSun)
		{
			Common.Data.StatisticsAttendanceCollection list = null;

			if (Session["CRightsUsers"] != null)
			{
				// CWorkStart and CWorkEnd must be in session as integer strings; a missing or
				// non-numeric value throws here.
				list = logManager.GetUsersAttendance(dtStart, dtEnd, userName, includeSat, includeSun, 
					int.Parse(Session["CWorkStart"].ToString()), int.Parse(Session["CWorkEnd"].ToString()), 
					Session["CRightsUsers"].ToString());
			}

			// Without CRightsUsers no rows are fetched, and the grid is not rebound, so it keeps
			// whatever it already showed.
			if (list != null)
			{
				SortGridData(list, SortField, SortAscending);

				dtgAtt.DataSource = list;
				dtgAtt.DataBind();
			}
		}

		protected override void FillDataGrid(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun)
		{
			// A missing user name is stored as "" so that the ToString call below cannot fail on
			// null.
			if (Session["CUserName"] == null)
			{
				Session["CUserName"] = "";
			}

			FillDataGridAtt(dtStart, dtEnd, Session["CUserName"].ToString(), includeSat, includeSun);
		}

		// SetDate
		private void SetDate()
		{
			// Turns the period code into the text boxes and the CDateFrom/CDateTo session range.
			// For example, code "2" gives From = today minus 7 days and To = today. A code that
			// matches no case changes nothing.
			switch (ddlTime.SelectedValue)
			{
				case "0":
					txtDateFrom.Text = System.DateTime.Today.AddDays(-1).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.AddDays(-1).ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today.AddDays(-1);
					Session["CDateTo"] = System.DateTime.Today.AddDays(-1);
					break;
				case "1":
					txtDateFrom.Text = System.DateTime.Today.ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today;
					Session["CDateTo"] = System.DateTime.Today;
					break;
				case "2":
					txtDateFrom.Text = System.DateTime.Today.AddDays(-7).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today.AddDays(-7);
					Session["CDateTo"] = System.DateTime.Today;
					break;
				case "3":
					txtDateFrom.Text = System.DateTime.Today.AddDays(-14).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today.AddDays(-14);
					Session["CDateTo"] = System.DateTime.Today;
					break;
				case "4":
					txtDateFrom.Text = System.DateTime.Today.AddDays(-30).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today.AddDays(-30);
					Session["CDateTo"] = System.DateTime.Today;
					break;
				case "5":
					txtDateFrom.Text = System.DateTime.Today.AddDays(-60).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today.AddDays(-60);
					Session["CDateTo"] = System.DateTime.Today;
					break;
				case "6":
					txtDateFrom.Text = System.DateTime.Today.AddDays(-90).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today.AddDays(-90);
					Session["CDateTo"] = System.DateTime.Today;
					break;
				case "7":
					txtDateFrom.Text = System.DateTime.Today.AddDays(-180).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today.AddDays(-180);
					Session["CDateTo"] = System.DateTime.Today;
					break;
				case "8":
					txtDateFrom.Text = System.DateTime.Today.AddDays(-365).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = System.DateTime.Today.AddDays(-365);
					Session["CDateTo"] = System.DateTime.Today;
					break;
				case "9":
					// Code "9" is the custom range: it only displays the stored dates and throws
					// if CDateFrom or CDateTo is missing from session.
					txtDateFrom.Text = ((DateTime)Session["CDateFrom"]).ToShortDateString();
					txtDateTo.Text = ((DateTime)Session["CDateTo"]).ToShortDateString();
					break;
				case "10":
					txtDateFrom.Text = GetThisWeekStart(System.DateTime.Today).ToShortDateString();
					txtDateTo.Text = System.DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = GetThisWeekStart(System.DateTime.Today);
					Session["CDateTo"] = System.DateTime.Today;
					break;

				case "11":
					txtDateFrom.Text = GetLastWeekStart(System.DateTime.Today).ToShortDateString();
					txtDateTo.Text = GetLastWeekEnd(System.DateTime.Today).ToShortDateString();
					Session["CDateFrom"] = GetLastWeekStart(System.DateTime.Today);
					Session["CDateTo"] = GetLastWeekEnd(System.DateTime.Today);
					break;
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so the Load and control handlers are attached before
			// the base initialisation and the Load event.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dtgAtt.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dtgAtt_SortCommand);
			this.dtgAtt.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgAtt_ItemDataBound);
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			this.ddlTime.SelectedIndexChanged += new System.EventHandler(this.ddlTime_SelectedIndexChanged);
			this.chkSat.CheckedChanged += new System.EventHandler(this.chkSat_CheckedChanged);
			this.chkSun.CheckedChanged += new System.EventHandler(this.chkSun_CheckedChanged);
			this.btnPrintVer.Click += new System.EventHandler(this.btnPrintVer_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		// Include saturdays checkbox - checked changed
		private void chkSat_CheckedChanged(object sender, System.EventArgs e)
		{
			// The new flag is written to session before Refresh, so Page_Load restores it on later
			// visits.
			Session["CISat"] = chkSat.Checked;
			Refresh();
		}

		// Include sundays checkbox - checked changed
		private void chkSun_CheckedChanged(object sender, System.EventArgs e)
		{
			Session["CISun"] = chkSun.Checked;
			Refresh();
		}

		// dtgUsers_ItemCommand
		private void dtgUsers_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.Item.ItemType != ListItemType.Header &&
				e.Item.ItemType != ListItemType.Footer)
			{
				Session["CUserName"] = ((LinkButton)e.Item.Cells[0].Controls[0]).Text;
				Session["CUserID"] = e.Item.ItemIndex;
				Refresh();
			}
		}


		// Item data bound
		private void dtgAtt_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only item rows get widths and hover handlers; header and footer rows are skipped. A
			// width string like "100" is parsed as pixels.
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				e.Item.Cells[1].Width = new Unit("100");
				e.Item.Cells[2].Width = new Unit("50");
				e.Item.Cells[3].Width = new Unit("50");
				e.Item.Cells[4].Width = new Unit("75");
				e.Item.Cells[5].Width = new Unit("100");
					
				// The client-side script function prettyDG_changeBackColor must exist on the
				// rendered page, or hovering raises a script error.
				e.Item.Attributes["onmouseover"] = "javascript:prettyDG_changeBackColor(this, true);";
				e.Item.Attributes["onmouseout"] = "javascript:prettyDG_changeBackColor(this, false);";
			}
		}

		// Time dropdown - selected index changed
		private void ddlTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["CTime"] = ddlTime.SelectedValue;

			// Codes 0 and 1 cover a single day, so rows are sorted by name. Longer periods are
			// sorted by date.
			if (int.Parse(ddlTime.SelectedValue) <= 1)
			{
				SortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.Name.ToString();
			}
			else
			{
				SortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.Date.ToString();
			}
			Refresh();
			// SetDate runs after Refresh, so the CDateFrom/CDateTo values it writes are not yet
			// updated while Refresh runs.
			SetDate();
		}

		// btnLogout
		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			//Clear the Session and FormsAuth
			Session.Abandon();
			// Session.Abandon and SignOut are both called, so no session values or forms login
			// carry over to the default page.
			System.Web.Security.FormsAuthentication.SignOut();

			//redirect
			Response.Redirect("../default.aspx");
		}
		
		// SortGridData
		private void SortGridData(Common.Data.StatisticsAttendanceCollection list, string sortField, bool asc)
		{
			// A sort expression that matches no case falls back to Name, so the column
			// SortExpression values must use these exact names.
			Common.Data.StatisticsAttendanceCollection.AttendanceFields _sortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.Name;

			switch (sortField)
			{
				case "Name": _sortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.Name;
					break;
				case "Date": _sortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.Date;
					break;
				case "BeginHour": _sortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.BeginHour;
					break;
				case "EndHour": _sortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.EndHour;
					break;
				case "TotalWork": _sortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.TotalWork;
					break;
				case "Overtime": _sortField = Common.Data.StatisticsAttendanceCollection.AttendanceFields.Overtime;
					break;

			}
			list.Sort(_sortField, asc);
		}

		// Sort command - datagrid
		private void dtgAtt_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Only the field changes here; SortAscending keeps its current value.
			SortField = e.SortExpression;
			Refresh();
		}

		// Print version
		private void btnPrintVer_Click(object sender, System.EventArgs e)
		{
			// The print page gets its range through session keys CDateStart/CDateEnd, which are
			// separate from the CDateFrom/CDateTo keys used by this page.
			Session["CDateStart"] = GetPeriodStartDate();
			Session["CDateEnd"] = GetPeriodEndDate();
			// The escaped backslashes become single backslashes in the rendered script. The popup
			// opens the Print folder's attendance page, relative to this page.
			RegisterStartupScript("1", "<script>window.open('.\\\\Print\\\\attendance.aspx','_blank','width=700,height=750,status=no,resizable=yes, toolbar=no, titlebar=no, scrollbars=yes')</script>");
		}
	}
}
