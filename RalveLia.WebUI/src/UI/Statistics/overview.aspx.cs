/*
 * Serves a statistics overview page that shows usage charts, a per-application grid and daily
 * averages for a chosen date period. An obout Postback callback can carry a user name and ID,
 * which are stored in session. A normal request localizes the labels and restores the period and
 * weekend choices from session, then calls Refresh and SetDate. The session keys CTime, CISat,
 * CISun, CUserName, CDateFrom and CDateTo hold the period, weekend flags, selected user and date
 * range across requests and handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Xml.XPath;
using System.Xml.Xsl;
using obout_ASPTreeView_2_NET;
using BusinessFacade.Statistics;

using RalveLia.WebUI.Base;
using Common.Data;
using SystemFramework;
using System.Web.Security;

namespace RalveLia.WebUI.UI.Statistics
{
	/// <summary>
	/// Code-behind for the overview page; it inherits from BasePage and overrides its FillDataGrid.
	/// </summary>
	public class overview : BasePage
	{

		/// <summary>
		/// Chart XML strings are filled by FillDataGrid and are public so the page can read them
		/// when it renders.
		/// </summary>
		public string strXmlSTD = null;
		public string strXmlPie = null;
		public string strXmlSW = null;
		private LogManager logManager = new LogManager();
		public string strPageHeader = "Overview";

		protected System.Web.UI.WebControls.DataGrid dtgApp;
		/// <summary>
		/// Filled through out parameters of GetAggLogAverageData and shown as hours.
		/// </summary>
		private string sAvActive;
		private string sAvOnline;
		private string sAvIdle;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label lblAvActive;
		protected System.Web.UI.WebControls.Label lblAvOnline;
		protected System.Web.UI.WebControls.Label lblAvIdle;
		protected System.Web.UI.WebControls.Panel pnlCustomDate;
		protected System.Web.UI.WebControls.ImageButton btnFrom;
		protected System.Web.UI.WebControls.ImageButton btnTo;
		protected System.Web.UI.HtmlControls.HtmlInputImage imgMap;
		protected System.Web.UI.HtmlControls.HtmlInputImage Image1;
		protected System.Web.UI.WebControls.TextBox txtDateFrom;
		protected System.Web.UI.WebControls.TextBox txtDateTo;
		protected System.Web.UI.WebControls.CheckBox chkSun;
		protected System.Web.UI.WebControls.CheckBox chkSat;
		protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.WebControls.Label lblActive;
		protected System.Web.UI.WebControls.Label lblIdle;
		protected System.Web.UI.WebControls.Label lblOnline;
		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lblUsageChart;
		protected System.Web.UI.WebControls.Label lblInclude;
		protected System.Web.UI.WebControls.Label lblDailyAvg;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected OboutInc.Postback.Postback pb;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // A callback from the obout Postback control sends its payload as "name#id"; for
            // "x#7", CUserName becomes "x" and CUserID becomes "7".
            if (pb.IsPostback)
            {
                // Without a '#', the second index throws, so only CUserName changes; the empty
                // catch drops that error.
                try
                {
                    Session["CUserName"] = pb.Data.Split(new char[] { '#' })[0];
                    Session["CUserID"] = pb.Data.Split(new char[] { '#' })[1];
                }
                catch
                {
                }
                // Callbacks stop here, so nothing is translated or loaded on them.
                return;
            }

			Session["CPage"] = "Overview";
			Translator translator;
			// Any lookup failure is swallowed and leaves the remaining labels at their markup
			// text.
			try
			{
				translator = Translator.CreateTranslator();
				lblTimePeriod.Text       = translator["LBL_TIME_PERIOD"];
				lblFrom.Text             = translator["LBL_FROM"];
				lblTo.Text               = translator["LBL_TO"];
				lblInclude.Text			 = translator["LBL_INCLUDE"];
				lblActive.Text			 = translator["LBL_ACTIVE"];
				lblIdle.Text			 = translator["LBL_IDLE"];
				lblOnline.Text			 = translator["LBL_ONLINE"];
				lblDailyAvg.Text		 = translator["LBL_DAILY_AVERAGE"];
				lblUsageChart.Text		 = translator["LBL_APPLICATION_CHART_USAGE"];
				chkSat.Text				 = translator["CHK_SATURDAYS"];
				chkSun.Text				 = translator["CHK_SUNDAYS"];
				btnLogout.Text			 = translator["BTN_LOGOUT"];
				// Grid columns are addressed by position, so the column order in the markup has to
				// match these indexes.
				dtgApp.Columns[1].HeaderText=translator["DTG_HEADER_APPLICATION_NAME"];
				dtgApp.Columns[3].HeaderText=translator["DTG_HEADER_TIME"];
				strPageHeader = translator["HDR_OVERVIEW"];
			}
			catch
			{
			}

			// First load: fill the period list, then restore the earlier choices from session.
			// Weekend flags default to false and are written back, because FillDataGrid later
			// parses CISat and CISun and needs them to be present.
			if (!Page.IsPostBack)
			{
				FillDdlPeriod();
				if (Session["CTime"] != null)
				{
					ddlTime.SelectedValue = Session["CTime"].ToString();
				}
				if (Session["CISat"] != null)
				
					chkSat.Checked = bool.Parse(Session["CISat"].ToString());
				else
				{
					chkSat.Checked=false;
					Session["CISat"] = chkSat.Checked;
				}
				if (Session["CISun"] != null)
					chkSun.Checked = bool.Parse(Session["CISun"].ToString());
				else
				{
					chkSun.Checked=false;
					Session["CISun"] = chkSun.Checked;
				}
			}
			else 
				if (Session["CTimeUD"] != null)
			{
				// A pending period in CTimeUD becomes the current period once and is then cleared,
				// so later postbacks keep the user's own selection.
				Session["CTime"]=Session["CTimeUD"];
				ddlTime.SelectedValue = Session["CTimeUD"].ToString();
				Session["CTimeUD"]=null;
			}
			
			if (Session["CUserName"] != null)
			{
				strPageHeader = strPageHeader + " - " + Session["CUserName"];
			}

			Refresh();
			SetDate();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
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
		private void InitializeComponent()
		{    
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			this.ddlTime.Load += new System.EventHandler(this.ddlTime_Load);
			this.ddlTime.SelectedIndexChanged += new System.EventHandler(this.ddlTime_SelectedIndexChanged);
			this.chkSat.CheckedChanged += new System.EventHandler(this.chkSat_CheckedChanged);
			this.chkSun.CheckedChanged += new System.EventHandler(this.chkSun_CheckedChanged);
			this.dtgApp.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgApp_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion

		/// <summary>
		/// Binds the grid only when the log manager returns a collection; a null result leaves the
		/// grid as it was.
		/// </summary>
		private void FillDataGridApp(DateTime dtStart, DateTime dtEnd, string userName, bool includeSat, bool includeSun)
		{
			Common.Data.StatisticsActivityAppCollection apps = logManager.GetActivityAppList(dtStart, dtEnd, userName, includeSat, includeSun);
			if (apps != null)
			{
				dtgApp.DataSource = apps;
				dtgApp.DataBind();
			}
		}

		/// <summary>
		/// The dtStart and dtEnd arguments are passed through, but the weekend flags are read from
		/// session rather than taken from the parameters. bool.Parse needs CISat and CISun to be in
		/// session. Each average comes back as a string and is shown in brackets with an "h"
		/// suffix, so "3.5" displays as "(3.5h)".
		/// </summary>
		protected override void FillDataGrid(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun)
		{
			// Empty rather than null lets ToString below run when no user is selected.
			if (Session["CUserName"] == null)
				Session["CUserName"]="";

			strXmlSW = logManager.GetActivitySWChartXML(dtStart, dtEnd, Session["CUserName"].ToString(), bool.Parse(Session["CISat"].ToString()), bool.Parse(Session["CISun"].ToString()));
			strXmlSTD = logManager.GetActivitySTDChartXML(dtStart, dtEnd, Session["CUserName"].ToString(), bool.Parse(Session["CISat"].ToString()), bool.Parse(Session["CISun"].ToString()));
			strXmlPie = logManager.GetActivityAppChartXML(dtStart, dtEnd, Session["CUserName"].ToString(), bool.Parse(Session["CISat"].ToString()), bool.Parse(Session["CISun"].ToString()));

			FillDataGridApp(dtStart, dtEnd, Session["CUserName"].ToString(), bool.Parse(Session["CISat"].ToString()), bool.Parse(Session["CISun"].ToString()) );
			logManager.GetAggLogAverageData(dtStart, dtEnd, Session["CUserName"].ToString(), out sAvActive, out sAvIdle, out sAvOnline, bool.Parse(Session["CISat"].ToString()), bool.Parse(Session["CISun"].ToString()));
			lblAvActive.Text = "(" + sAvActive + "h)";
			lblAvIdle.Text = "(" + sAvIdle + "h)";
			lblAvOnline.Text = "(" + sAvOnline + "h)";
		}

		/// <summary>
		/// Stores the new period so it survives the request, then reloads the data and rewrites the
		/// date fields.
		/// </summary>
		private void ddlTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["CTime"]=ddlTime.SelectedValue;
			Refresh();
			SetDate();
		}

		/// <summary>
		/// Header and footer rows are skipped. Every other row gets fixed widths, a colour swatch
		/// in cell 0, a re-targeted link in cell 1 and hover scripts.
		/// </summary>
		private void dtgApp_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				
				e.Item.Cells[0].Width=new Unit("10");
				e.Item.Cells[1].Width=new Unit("350");			
				
				// Rows below PIE_CHART_ITEMS_NO get their colour from the StatisticsColors value
				// (index+1)%11. Index 0 maps to 1, index 9 to 10, and index 10 wraps to 0. Later
				// rows share the COLORS_OTHER colour.
				if (e.Item.ItemIndex<Common.Constants.PIE_CHART_ITEMS_NO)
				{
					e.Item.Cells[0].BackColor = ColorTranslator.FromHtml(StatisticsData.GetStatisticsColor((Common.Data.StatisticsColors)((e.Item.ItemIndex+1)%11)));
				}
				else
				{
					e.Item.Cells[0].BackColor = ColorTranslator.FromHtml(Common.Constants.COLORS_OTHER);
				}
				// Cell 1 must hold a HyperLink as its first control, or the cast throws. Names
				// that are neither document nor internet applications keep their bound link.
				string applicationName = ((HyperLink)e.Item.Cells[1].Controls[0]).Text;
				if (IsDocumentApplication(applicationName))
					((HyperLink)e.Item.Cells[1].Controls[0]).NavigateUrl = "msoffice.aspx";
				else if(IsInternetApplication(applicationName))
					((HyperLink)e.Item.Cells[1].Controls[0]).NavigateUrl = "ieactivity.aspx";


				e.Item.Attributes["onmouseover"]="javascript:prettyDG_changeBackColor(this, true);";
				e.Item.Attributes["onmouseout"]="javascript:prettyDG_changeBackColor(this, false);";
			}
		}

		private void ddlTime_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Maps the period code in ddlTime to the text boxes and to CDateFrom/CDateTo in session.
		/// The day ranges are counted back from today, so code "2" gives seven days ago through
		/// today. A code not listed changes nothing.
		/// </summary>
		private void SetDate()
		{
			switch (ddlTime.SelectedValue)
			{
				case "0":
					//Yesterday
					txtDateFrom.Text = DateTime.Today.AddDays(-1).ToShortDateString();
					txtDateTo.Text = DateTime.Today.AddDays(-1).ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-1);
					Session["CDateTo"] = DateTime.Today.AddDays(-1);
					break;
				case "1":
					//TodayLO
					txtDateFrom.Text = DateTime.Today.ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today;
					Session["CDateTo"] = DateTime.Today;
					break;
				case "2":
					//Last Week
					txtDateFrom.Text = DateTime.Today.AddDays(-7).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-7);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "3":
					//Last 2 Weeks
					txtDateFrom.Text = DateTime.Today.AddDays(-14).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-14);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "4":
					//LastMonth
					txtDateFrom.Text = DateTime.Today.AddDays(-30).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-30);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "5":
					//Last 2 Months
					txtDateFrom.Text = DateTime.Today.AddDays(-60).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-60);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "6":
					//Last 3 Months
					txtDateFrom.Text = DateTime.Today.AddDays(-90).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-90);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "7":
					//Last 6 Months
					txtDateFrom.Text = DateTime.Today.AddDays(-180).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-180);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "8":
					//Last Year
					txtDateFrom.Text = DateTime.Today.AddDays(-365).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-365);
					Session["CDateTo"] = DateTime.Today;
					break;
				// A custom period only shows the range already in session, so CDateFrom and
				// CDateTo must hold DateTime values, or the casts throw.
				case "9":
					//Custom Period
					txtDateFrom.Text = ((DateTime)Session["CDateFrom"]).ToShortDateString();
					txtDateTo.Text = ((DateTime)Session["CDateTo"]).ToShortDateString();
					break;
				case "10":
					//This Week
					txtDateFrom.Text = GetThisWeekStart(DateTime.Today).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = GetThisWeekStart(DateTime.Today);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "11":
					//Last week
					txtDateFrom.Text = GetLastWeekStart(DateTime.Today).ToShortDateString();
					txtDateTo.Text = GetLastWeekEnd(DateTime.Today).ToShortDateString();
					Session["CDateFrom"] = GetLastWeekStart(DateTime.Today);
					Session["CDateTo"] = GetLastWeekEnd(DateTime.Today);
					break;

			}		
		}
		/// <summary>
		/// Each weekend checkbox stores its state in session, where FillDataGrid reads it, and
		/// reloads the data without touching the date range.
		/// </summary>
		private void chkSat_CheckedChanged(object sender, System.EventArgs e)
		{
			Session["CISat"]=chkSat.Checked;
			Refresh();
		}
		private void chkSun_CheckedChanged(object sender, System.EventArgs e)
		{
			Session["CISun"]=chkSun.Checked;
			Refresh();
		}
	
		/// <summary>
		/// Abandons the session, ends forms authentication and then redirects, so stored user and
		/// period choices do not carry over to the next login.
		/// </summary>
		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			Session.Abandon();		
			FormsAuthentication.SignOut();
			Response.Redirect("../default.aspx");
		}
	}
}
