/*
 * Code-behind for an overtime statistics page that shows one user's activity for a chosen period:
 * charts, a table of applications and daily averages of active, idle and overtime hours. Its
 * settings (period, weekends, working hours and user) live in Session keys, so each control event
 * writes its key and then calls Refresh to redraw. Page_Load fills the control texts, restores the
 * settings from Session on a first visit, and then shows the date range for the selected period.
 * FillDataGrid takes the dates and weekend flags and reads the user and working hours from
 * Session.
 */
namespace RalveLia.WebUI.Statistics
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BusinessFacade.Statistics;
	using Common.Data;
	using RalveLia.WebUI.Base;
	using SystemFramework;

	
	public class overtime : BasePage
	{
		protected System.Web.UI.WebControls.DataGrid dtgApp;
		protected System.Web.UI.WebControls.Label lblAvActive;
		protected System.Web.UI.WebControls.Label lblAvIdle;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.TextBox txtDateFrom;
		protected System.Web.UI.WebControls.TextBox txtDateTo;
		protected System.Web.UI.WebControls.Panel pnlCustomDate;
		protected System.Web.UI.WebControls.CheckBox chkSat;
		protected System.Web.UI.WebControls.CheckBox chkSun;

		/// <summary>
		/// Filled through the out parameters of GetAggLogAverageData in FillDataGrid. Only the
		/// active, idle and overtime values are shown.
		/// </summary>
		private string sAvActive;
		private string sAvOnline;
		private string sAvOvertime;
		private string sAvIdle;
		protected System.Web.UI.WebControls.Label lblAvOvertime;
		protected System.Web.UI.WebControls.DropDownList ddlWorkStart;
		protected System.Web.UI.WebControls.DropDownList ddlWorkEnd;
		/// <summary>
		/// Created once for each page instance, so each request uses its own manager.
		/// </summary>
		BusinessFacade.Statistics.LogManager logManager = new LogManager ();

		protected System.Web.UI.WebControls.LinkButton btnLogout;
		/// <summary>
		/// Chart XML strings set by FillDataGrid. They stay null until it runs and are public so
		/// the page itself can read them.
		/// </summary>
		public string strXmlSTD = null;
		public string strXmlSW = null;

		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.Label lblDailyAvg;
		protected System.Web.UI.WebControls.Label lblActive;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lblInclude;
		protected System.Web.UI.WebControls.Label lblIdle;
		protected System.Web.UI.WebControls.Label lblOvertime;
		protected System.Web.UI.WebControls.Label lblWorkHour;
		protected System.Web.UI.WebControls.Label lblFromHour;
		protected System.Web.UI.WebControls.Label lblToHour;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		/// <summary>
		/// Fallback header text, used when the translator fails. Page_Load may append the user name
		/// to it.
		/// </summary>
		public string strPageHeader = "Overtime";
		protected OboutInc.Postback.Postback pb;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A callback from the Obout Postback control sends "name#id" in Data. Only the session
			// user is updated, and the method returns before any labels or data are set up.
			if (pb.IsPostback) {
				// If Data has no '#', CUserName is already set when the [1] index throws. The
				// empty catch then leaves CUserID unchanged.
				try {
					Session ["CUserName"] = pb.Data.Split ('#') [0];
					Session ["CUserID"] = pb.Data.Split ('#') [1];
				} catch {} 
				return;
			}
			
			Session["CPage"] = "Overtime";
			Translator t;
			// The labels are assigned in order inside one try. If any lookup fails, the labels
			// assigned before it stay translated and the rest keep their markup text.
			try
			{
				t = Translator.CreateTranslator();
				lblTimePeriod.Text = t["LBL_TIME_PERIOD"];
				lblFrom.Text = t["LBL_FROM"];
				lblTo.Text = t["LBL_TO"];
				lblInclude.Text = t["LBL_INCLUDE"];
				lblActive.Text = t["LBL_ACTIVE"];
				lblIdle.Text = t["LBL_IDLE"];
				lblOvertime.Text = t["LBL_OVERTIME"];
				lblDailyAvg.Text = t["LBL_DAILY_AVERAGE"];
				lblWorkHour.Text = t["LBL_DEFINE_WORKING_HOURS"];
				lblToHour.Text = t["LBL_TO_HOUR"];
				lblFromHour.Text = t["LBL_FROM_HOUR"];
				chkSat.Text = t["CHK_SATURDAYS"];
				chkSun.Text = t["CHK_SUNDAYS"];
				btnLogout.Text = t["BTN_LOGOUT"];
				dtgApp.Columns[1].HeaderText = t["DTG_HEADER_APPLICATION_NAME"];
				dtgApp.Columns[3].HeaderText = t["DTG_HEADER_TIME"];

				strPageHeader = t["HDR_OVERTIME"];
			}
			catch
			{
			}
			if(!this.Page.IsPostBack)
			{
				FillDdlPeriod();

				// On a first visit the controls are restored from Session. The weekend flags
				// default to false and are written back so later reads find a value.
				if(Session["CTime"] != null)
					ddlTime.SelectedValue = Session["CTime"].ToString();
				if(Session["CISat"] != null)
					chkSat.Checked = bool.Parse(Session["CISat"].ToString());
				else 
				{
					chkSat.Checked = false;
					Session["CISat"] = chkSat.Checked;
				}
				if(Session["CISun"] != null)
					chkSun.Checked = bool.Parse(Session["CISun"].ToString());
				else 
				{
					chkSun.Checked = false;
					Session["CISun"] = chkSun.Checked;
				}

				// CWorkStart and CWorkEnd must already be set in Session with values that exist in
				// the dropdowns.
				ddlWorkStart.SelectedValue = Session["CWorkStart"].ToString();
				ddlWorkEnd.SelectedValue = Session["CWorkEnd"].ToString();
			}
			else
				if(Session["CTimeUD"] != null)
				{
					// A pending CTimeUD value becomes the selected period once. Clearing it stops
					// it from overriding later selections.
					Session["CTime"] = Session["CTimeUD"];
					ddlTime.SelectedValue = Session["CTimeUD"].ToString();
					Session["CTimeUD"] = null;
				}

			if(Session["CUserName"] != null)
			{
				// The user name is HTML-encoded because it goes into the page header as markup.
				strPageHeader += " - " + HttpUtility.HtmlEncode(Session["CUserName"].ToString());
			}

			Refresh();
			SetDate();
		}

		private void FillDataGridApp(DateTime dtStart, DateTime dtEnd, string userName , bool includeSat, bool includeSun ,int workStart , int workEnd)
		{
			// If the manager returns null, DataBind is skipped and the grid keeps whatever it had
			// before.
			StatisticsActivityAppCollection appList = logManager.GetActivityAppList(dtStart, dtEnd, userName , includeSat, includeSun,workStart,workEnd);
						
			if(appList != null)
			{
				dtgApp.DataSource = appList;
				dtgApp.DataBind();
			}
		}

		private void SetDate()
		{
			// Maps the period code in ddlTime to a range, shows it in the text boxes (current
			// culture short date) and stores it in CDateFrom/CDateTo. For example, code "2" with
			// today as the 20th gives the 13th to the 20th. A code with no case leaves the boxes
			// and Session as they were.
			switch(ddlTime.SelectedValue)
			{
				case "0": //"Yesterday":
				{
					txtDateFrom.Text		= DateTime.Today.AddDays(-1).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.AddDays(-1).ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today.AddDays(-1);
					Session["CDateTo"]		= DateTime.Today.AddDays(-1);
					break;
				}
				case "1": //"Today":
				{
					txtDateFrom.Text		= DateTime.Today.ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today;
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				case "2": //"Last week":
				{
					txtDateFrom.Text		= DateTime.Today.AddDays(-7).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today.AddDays(-7);
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				case "3": //"Last two weeks":
				{
					txtDateFrom.Text		= DateTime.Today.AddDays(-14).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today.AddDays(-14);
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				case "4": //"Last month":
				{
					txtDateFrom.Text		= DateTime.Today.AddDays(-30).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today.AddDays(-30);
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				case "5": //"Last two months":
				{
					txtDateFrom.Text		= DateTime.Today.AddDays(-60).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today.AddDays(-60);
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				case "6"://"Last three months":
				{
					txtDateFrom.Text		= DateTime.Today.AddDays(-90).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today.AddDays(-90);
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				case "7": //"Last six months":
				{
					txtDateFrom.Text		= DateTime.Today.AddDays(-180).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today.AddDays(-180);
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				case "8": //"Last year":
				{
					txtDateFrom.Text		= DateTime.Today.AddDays(-365).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= DateTime.Today.AddDays(-365);
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				case "9": //"Custom Date":
				{
					// The custom range is read back from Session rather than computed, so
					// CDateFrom and CDateTo must already hold DateTime values.
					txtDateFrom.Text		= ((DateTime)Session["CDateFrom"]).ToShortDateString();
					txtDateTo.Text			= ((DateTime)Session["CDateTo"]).ToShortDateString();
					break;
				}			
				case "10": //"This week":
				{
					txtDateFrom.Text		= GetThisWeekStart(DateTime.Today).ToShortDateString();
					txtDateTo.Text			= DateTime.Today.ToShortDateString();
					Session["CDateFrom"]	= GetThisWeekStart(DateTime.Today);
					Session["CDateTo"]		= DateTime.Today;
					break;
				}
				// A range from the start of last week to its end, both taken from helper methods
				// applied to today.
				case "11":
				{
					txtDateFrom.Text		= GetLastWeekStart(DateTime.Today).ToShortDateString();
					txtDateTo.Text			= GetLastWeekEnd(DateTime.Today).ToShortDateString();
					Session["CDateFrom"]	= GetLastWeekStart(DateTime.Today);
					Session["CDateTo"]		= GetLastWeekEnd(DateTime.Today);
					break;
				}
			}

		}

		protected override void FillDataGrid(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun)
		{
			// Defaults the user to an empty string so the ToString calls below cannot hit null.
			if(Session["CUserName"] == null)
				Session["CUserName"] = "";

			// The working hours are parsed from Session as integers for every call. Text that is
			// not numeric makes int.Parse throw.
			strXmlSTD = logManager.GetActivitySTDOvertimeChartXML(dtStart, dtEnd, Session["CUserName"].ToString(), includeSat, includeSun, int.Parse(Session["CWorkStart"].ToString()), int.Parse(Session["CWorkEnd"].ToString()));
			strXmlSW = logManager.GetActivitySWChartXML(dtStart, dtEnd, Session["CUserName"].ToString(), includeSat, includeSun , int.Parse(Session["CWorkStart"].ToString()) , int.Parse(Session["CWorkEnd"].ToString()));

			FillDataGridApp(dtStart, dtEnd, Session["CUserName"].ToString(), includeSat, includeSun , int.Parse(Session["CWorkStart"].ToString()) , int.Parse(Session["CWorkEnd"].ToString()));

			///average/////
			logManager.GetAggLogAverageData(dtStart, dtEnd, Session["CUserName"].ToString(), out sAvActive, out sAvIdle, out sAvOnline,out sAvOvertime, includeSat, includeSun ,  int.Parse(Session["CWorkStart"].ToString()) , int.Parse(Session["CWorkEnd"].ToString()));
			// Each average is wrapped for display. For example, "7.5" becomes "(7.5h)".
			lblAvActive.Text = "(" + sAvActive + "h)";
			lblAvIdle.Text = "(" + sAvIdle + "h)";
			lblAvOvertime.Text = "(" + sAvOvertime + "h)";
		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit so the event handlers, Page_Load included,
		/// are attached before the page's Load stage.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			this.dtgApp.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgApp_ItemDataBound);
			this.ddlTime.SelectedIndexChanged += new System.EventHandler(this.ddlTime_SelectedIndexChanged);
			this.chkSat.CheckedChanged += new System.EventHandler(this.chkSat_CheckedChanged);
			this.chkSun.CheckedChanged += new System.EventHandler(this.chkSun_CheckedChanged);
			this.ddlWorkStart.SelectedIndexChanged += new System.EventHandler(this.ddlWorkStart_SelectedIndexChanged);
			this.ddlWorkEnd.SelectedIndexChanged += new System.EventHandler(this.ddlWorkEnd_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		
		//chkbox event
		private void chkSat_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stores the flag first so Refresh sees the new weekend choice.
			Session["CISat"] = chkSat.Checked;
			Refresh();
		}

		private void chkSun_CheckedChanged(object sender, System.EventArgs e)
		{
			Session["CISun"] = chkSun.Checked;
			Refresh();
		}

		/// <summary>
		/// event used when user is selected in users grid
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void dtgUsers_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Stores the clicked row's link text as the user and the row index as CUserID, then
			// redraws.
			if( (e.Item.ItemType != ListItemType.Header) && (e.Item.ItemType != ListItemType.Footer))
			{
					Session["CUserName"] = ((LinkButton)e.Item.Cells[0].Controls[0]).Text;
					Session["CUserID"] = e.Item.ItemIndex;
					Refresh();
			}
		}

		private void dtgApp_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Styles each data row. Header and footer rows are skipped because their cells hold no
			// colour swatch or link.
			if( (e.Item.ItemType != ListItemType.Header) && (e.Item.ItemType != ListItemType.Footer)) 
			{
				// The first column is a 10-pixel colour swatch, and the second column holds the
				// application link.
				e.Item.Cells[0].Width = Unit.Parse("10", System.Globalization.CultureInfo.InvariantCulture);
				e.Item.Cells[1].Width = Unit.Parse("350", System.Globalization.CultureInfo.InvariantCulture);
				
				// Rows below PIE_CHART_ITEMS_NO get palette colour (index+1)%11. For example,
				// index 0 gives 1, index 9 gives 10 and index 10 gives 0. All later rows share
				// COLORS_OTHER.
				if(e.Item.ItemIndex < Common.Constants.PIE_CHART_ITEMS_NO)
					e.Item.Cells[0].BackColor = System.Drawing.ColorTranslator.FromHtml(Common.Data.StatisticsData.GetStatisticsColor((Common.Data.StatisticsColors)((e.Item.ItemIndex + 1) % 11)));
				else
					e.Item.Cells[0].BackColor = System.Drawing.ColorTranslator.FromHtml(Common.Constants.COLORS_OTHER);

				// Document and internet applications link to their detail pages. Other
				// applications keep the link the grid bound.
				string appName = ((HyperLink)e.Item.Cells[1].Controls[0]).Text;
				if(IsDocumentApplication(appName))
					((HyperLink)e.Item.Cells[1].Controls[0]).NavigateUrl = "msoffice.aspx";
				else if(IsInternetApplication(appName))
					((HyperLink)e.Item.Cells[1].Controls[0]).NavigateUrl = "ieactivity.aspx";

				e.Item.Attributes["onmouseover"] = "javascript:prettyDG_changeBackColor(this, true);";
				e.Item.Attributes["onmouseout"] = "javascript:prettyDG_changeBackColor(this, false);";
			}
		}

		/// <summary>
		/// selcting timeperiod
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ddlTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Saves the period before Refresh, then SetDate updates the shown range for the new
			// choice.
			Session["CTime"] = ddlTime.SelectedValue;
			Refresh();

			SetDate();
		}

		private void ddlWorkStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Both handlers store both dropdowns so the start and end hours in Session always come
			// from the same request.
			Session["CWorkStart"] = ddlWorkStart.SelectedValue;
			Session["CWorkEnd"] = ddlWorkEnd.SelectedValue;

			Refresh();
		}

		private void ddlWorkEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["CWorkStart"] = ddlWorkStart.SelectedValue;
			Session["CWorkEnd"] = ddlWorkEnd.SelectedValue;

			Refresh();
		}

		/// <summary>
		/// Event Logout
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			// End Monitor Session and Redirect To Login Page
			Session.Abandon();			
			// Abandon clears the server-side session, and SignOut removes the forms authentication
			// ticket, before the user is sent to the start page.
			System.Web.Security.FormsAuthentication.SignOut();	
			Response.Redirect("../default.aspx");
		}
	}
}
