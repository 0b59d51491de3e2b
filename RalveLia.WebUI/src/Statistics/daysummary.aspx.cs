/*
 * Shows how much time a selected user spent in each application over a chosen period, as a grid.
 * The period, the weekend flags and the selected user are kept in session state, so they carry
 * over between requests. Page_Load first handles the Obout callback, which only stores the user
 * name and id and then returns. On any other request it translates the labels and restores the
 * controls from session on the first request, then calls Refresh and SetDate. FillDataGrid loads
 * rows through LogManager for the session user name, and dtgApp_ItemDataBound styles each bound
 * row. The period and checkbox handlers write their new value to session before refreshing.
 */
namespace RalveLia.WebUI.Statistics {
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Common.Data;
	using System.Security.Principal;
	using System.Web.Security;
	using RalveLia.WebUI.Base;
	using BusinessFacade.Statistics;
	using SystemFramework;
	using System.Data.SqlClient;
	
	public class daysummary : BasePage 	{

		#region Fields
		
		/// <summary>
		/// Supplies the activity rows that FillDataGridApp binds to the grid.
		/// </summary>
		private LogManager		logManager = new LogManager();

		/// <summary>
		/// Public so the markup can render it: it is replaced by the translated header and then
		/// gets " - " plus the session user name appended.
		/// </summary>
		public string			strPageHeader = "Day Summary";

		protected System.Web.UI.WebControls.DataGrid dtgApp;
		protected System.Web.UI.WebControls.TextBox txtDateTo;
		protected System.Web.UI.WebControls.TextBox txtDateFrom;
		protected System.Web.UI.WebControls.Panel pnlCustomDate;
		protected System.Web.UI.WebControls.CheckBox chkSun;
		protected System.Web.UI.WebControls.CheckBox chkSat;
		protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lblInclude;
		protected OboutInc.Postback.Postback pb;
		
		#endregion

		#region Event Handlers

		private void Page_Load(object sender, System.EventArgs e) {
			// A callback from the Obout control carries "name#id" in pb.Data; for "user1#12" the
			// name becomes "user1" and the id "12". With no '#', the name is still stored before
			// indexing [1] throws, and the empty catch keeps it. The return skips translation and
			// data loading for callbacks.
			if (pb.IsPostback) {				
				try {
					Session["CUserName"]  = pb.Data.Split('#')[0];
					Session["CUserID"]	= pb.Data.Split('#')[1];
				} catch {}
				return;
			}

			Session["CPage"] = "DaySummary";

			Translator trans;

			// Internationalization.
			try {
				// Any translation failure is swallowed, so the controls keep whatever text they
				// already had; the header indexes 1 and 3 depend on the grid's column order.
				trans = Translator.CreateTranslator();
				
				lblTimePeriod.Text = trans["LBL_TIME_PERIOD"];
				lblFrom.Text = trans["LBL_FROM"];
				lblTo.Text = trans["LBL_TO"];
				lblInclude.Text = trans["LBL_INCLUDE"];
				
				chkSat.Text = trans["CHK_SATURDAYS"];
				chkSun.Text = trans["CHK_SUNDAYS"];

				btnLogout.Text = trans["BTN_LOGOUT"];

				dtgApp.Columns[1].HeaderText = trans["DTG_HEADER_APPLICATION_NAME"];

				dtgApp.Columns[3].HeaderText = trans["DTG_HEADER_TIME"];

				strPageHeader = trans["HDR_DAY_SUMMARY"];
			} 
			catch {}

			// On the first request, the period and weekend choices come back from session so the
			// page reopens as the user left it.
			if(!this.Page.IsPostBack) {
				
				FillDdlPeriod();

				if(Session["CTime"] != null) {
					ddlTime.SelectedValue = Session["CTime"].ToString();
				}

				if(Session["CISat"] != null) {
					// The session holds a bool whose ToString is "True" or "False", which
					// Boolean.Parse reads back.
					chkSat.Checked = System.Boolean.Parse(Session["CISat"].ToString());
				}
				else {
					// Writing the default back means later reads of CISat always find a value.
					chkSat.Checked = false;
					Session["CISat"] = chkSat.Checked;
				}
			
				if(Session["CISun"] != null) {
					chkSun.Checked = System.Boolean.Parse(Session["CISun"].ToString());
				}
				else {
					chkSun.Checked = false;
					Session["CISun"] = chkSun.Checked;
				}
			}
			else {
				// On a postback, a pending CTimeUD period is promoted to CTime and applied to the
				// list, then cleared so it is used only once.
				if(Session["CTimeUD"] != null) {
					Session["CTime"] = Session["CTimeUD"];
					ddlTime.SelectedValue = Session["CTimeUD"].ToString();
					Session["CTimeUD"] = null;
				}
			}
			
			if(Session["CUserName"] != null) {
				// For example, "Day Summary - user1".
				strPageHeader = strPageHeader + " - "  + Session["CUserName"];
			}
			
			// SetDate reads ddlTime.SelectedValue, which the steps above have already restored.
			Refresh();

			SetDate();
		}

		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {   
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			this.dtgApp.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgApp_ItemDataBound);
			this.ddlTime.SelectedIndexChanged += new System.EventHandler(this.ddlTime_SelectedIndexChanged);
			this.chkSat.CheckedChanged += new System.EventHandler(this.chkSat_CheckedChanged);
			this.chkSun.CheckedChanged += new System.EventHandler(this.chkSun_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		
		#endregion

		#region Methods
		
		/// <summary>
		/// If the manager returns null, DataBind is skipped and the grid is left unchanged.
		/// </summary>
		private void FillDataGridApp(DateTime dtStart, DateTime dtEnd, string userName, bool includeSat, bool includeSun)	{

			StatisticsActivityAppCollection al = logManager.GetActivityAppList(dtStart, dtEnd, userName, includeSat, includeSun);

			if(al != null) {
				dtgApp.DataSource = al;
				dtgApp.DataBind();
			}			
		}

		protected override void FillDataGrid(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun) {

			// An empty string replaces a missing name so the ToString call below cannot fail on
			// null.
			if(Session["CUserName"] == null) {
				Session["CUserName"] = "";
			}

			FillDataGridApp(dtStart, dtEnd, Session["CUserName"].ToString(), includeSat, includeSun);
		}
		
		/// <summary>
		/// Turns the period code in ddlTime into a date range and writes it both to the text boxes
		/// and to Session CDateFrom/CDateTo. Code "0" gives yesterday for both ends. Code "2" on
		/// the 10th gives the 3rd through the 10th. A code with no case leaves everything
		/// unchanged.
		/// </summary>
		private void SetDate() {
			switch(ddlTime.SelectedValue) 
			{
				case "0" : //live
					txtDateFrom.Text	=	(System.DateTime.Today.AddDays(-1)).ToShortDateString();
					txtDateTo.Text		=	(System.DateTime.Today.AddDays(-1)).ToShortDateString();

					Session["CDateFrom"]	=	System.DateTime.Today.AddDays(-1);
					Session["CDateTo"]		=	System.DateTime.Today.AddDays(-1);

					break;
				case "1" : //today
					txtDateFrom.Text	=	System.DateTime.Today.ToShortDateString();
					txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

					Session["CDateFrom"]	=	System.DateTime.Today;
					Session["CDateTo"]		=	System.DateTime.Today;

					break;
				case "2" : //last 7 days
						 txtDateFrom.Text	=	(System.DateTime.Today.AddDays(-7)).ToShortDateString();
						 txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

						 Session["CDateFrom"]	=	System.DateTime.Today.AddDays(-7);
						 Session["CDateTo"]		=	System.DateTime.Today;

					break;
				case "3" : //last 14 days
						 txtDateFrom.Text	=	(System.DateTime.Today.AddDays(-14)).ToShortDateString();
						 txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

						 Session["CDateFrom"]	=	System.DateTime.Today.AddDays(-14);
						 Session["CDateTo"]		=	System.DateTime.Today;

					break;
				case "4" : //last 30 days
						 txtDateFrom.Text	=	(System.DateTime.Today.AddDays(-30)).ToShortDateString();
						 txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

						 Session["CDateFrom"]	=	System.DateTime.Today.AddDays(-30);
						 Session["CDateTo"]		=	System.DateTime.Today;

					break;
				case "5" : //last 60 days
						 txtDateFrom.Text	=	(System.DateTime.Today.AddDays(-60)).ToShortDateString();
						 txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

						 Session["CDateFrom"]	=	System.DateTime.Today.AddDays(-60);
						 Session["CDateTo"]		=	System.DateTime.Today;

					break;
				case "6" : //last 90 days
						 txtDateFrom.Text	=	(System.DateTime.Today.AddDays(-90)).ToShortDateString();
						 txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

						 Session["CDateFrom"]	=	System.DateTime.Today.AddDays(-90);
						 Session["CDateTo"]		=	System.DateTime.Today;

					break;
				case "7" : //last 180 days
						 txtDateFrom.Text	=	(System.DateTime.Today.AddDays(-180)).ToShortDateString();
						 txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

						 Session["CDateFrom"]	=	System.DateTime.Today.AddDays(-180);
						 Session["CDateTo"]		=	System.DateTime.Today;

					break;
				case "8" : //last 365 days
						 txtDateFrom.Text	=	(System.DateTime.Today.AddDays(-365)).ToShortDateString();
						 txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

						 Session["CDateFrom"]	=	System.DateTime.Today.AddDays(-365);
						 Session["CDateTo"]		=	System.DateTime.Today;

					break;				
				case "9" : //custom
					// The custom period only displays the range already in session, so CDateFrom
					// and CDateTo must already hold DateTime values or the casts fail.
					txtDateFrom.Text	=	((DateTime)Session["CDateFrom"]).ToShortDateString();	
					txtDateTo.Text		=	((DateTime)Session["CDateTo"]).ToShortDateString();
					break;
				case "10" : //this week
						  txtDateFrom.Text	=	GetThisWeekStart(System.DateTime.Today).ToShortDateString();
						  txtDateTo.Text		=	System.DateTime.Today.ToShortDateString();

						  Session["CDateFrom"]	=	GetThisWeekStart(System.DateTime.Today);
						  Session["CDateTo"]	=	System.DateTime.Today;

						  break;
				case "11" : //last week
						  txtDateFrom.Text	=	GetLastWeekStart(DateTime.Today).ToShortDateString();
						  txtDateTo.Text	=	GetLastWeekEnd(DateTime.Today).ToShortDateString();

						  Session["CDateFrom"]	=	GetLastWeekStart(DateTime.Today);
						  Session["CDateTo"]	=	GetLastWeekEnd(DateTime.Today);

						  break;

			}
		}
		
		#endregion

		private void ddlTime_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The choice is saved first, so it is already in session when Refresh and SetDate run.
			Session["CTime"] = ddlTime.SelectedValue;
			
			Refresh();

			SetDate();
		}

		private void dtgUsers_ItemCommand(object source, DataGridCommandEventArgs e) {
			if((e.Item.ItemType != ListItemType.Header) && (e.Item.ItemType != ListItemType.Footer)) {
				// The first cell's LinkButton text becomes the selected user, and the row position
				// is stored as CUserID. Header and footer rows are skipped because they have no
				// such button.
				Session["CUserName"] = ((LinkButton)e.Item.Cells[0].Controls[0]).Text;
				Session["CUserID"] = e.Item.ItemIndex;

				Refresh();
			}			
		}

		private void dtgApp_ItemDataBound(object sender, DataGridItemEventArgs e) {
			if((e.Item.ItemType != ListItemType.Header) && (e.Item.ItemType != ListItemType.Footer)) {
				// Unit.Parse of a bare number gives a pixel width.
				e.Item.Cells[0].Width = Unit.Parse("10");
				e.Item.Cells[1].Width = Unit.Parse("580");
				e.Item.Cells[2].Width = Unit.Parse("60");
				e.Item.Cells[3].Width = Unit.Parse("60");

				// Rows below PIE_CHART_ITEMS_NO get a palette colour picked by (index + 1) % 11,
				// so row 0 maps to 1 and row 10 wraps to 0. Later rows all share COLORS_OTHER.
				if(e.Item.ItemIndex < Common.Constants.PIE_CHART_ITEMS_NO) { 
					e.Item.Cells[0].BackColor = ColorTranslator.FromHtml(StatisticsData.GetStatisticsColor((StatisticsColors)((e.Item.ItemIndex + 1) % 11)));
				}
				else {					
					e.Item.Cells[0].BackColor = ColorTranslator.FromHtml(Common.Constants.COLORS_OTHER);
				}

				// determine if application is a document or internet type, if so it links to a detail page
				string sAppName = ((HyperLink)e.Item.Cells[1].Controls[0]).Text;
				// The document check runs first, so a name that matches both tests links to
				// msoffice.aspx. Names matching neither keep the URL set during binding.
				if(IsDocumentApplication(sAppName))
				{
					((HyperLink)e.Item.Cells[1].Controls[0]).NavigateUrl="msoffice.aspx";
				}
				else if(IsInternetApplication(sAppName))
				{
					((HyperLink)e.Item.Cells[1].Controls[0]).NavigateUrl="ieactivity.aspx";
				}

				//for change background color rows
				e.Item.Attributes["onmouseover"] = "javascript:prettyDG_changeBackColor(this, true);";
				// Both handlers call prettyDG_changeBackColor, true on enter and false on leave,
				// to change the row's background while the pointer is over it.
				e.Item.Attributes["onmouseout"] = "javascript:prettyDG_changeBackColor(this, false);";					
			}

		}

		private void ddlTime_Load(object sender, System.EventArgs e) {

		}

		private void chkSat_CheckedChanged(object sender, System.EventArgs e) {
			// The flag is stored before Refresh so the new weekend setting is in session when it
			// runs.
			Session["CISat"] = chkSat.Checked;

			Refresh();
		}

		private void chkSun_CheckedChanged(object sender, System.EventArgs e) {
			Session["CISun"] = chkSun.Checked;

			Refresh();
		}

		private void btnLogout_Click(object sender, System.EventArgs e) {
			// The session is abandoned, the forms authentication sign-in is removed, and the
			// browser goes to the default page one folder up.
			Session.Abandon();
			FormsAuthentication.SignOut();

			Response.Redirect("../default.aspx");
		}
	}
}
