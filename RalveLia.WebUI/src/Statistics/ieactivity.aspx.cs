using System;
using System.ComponentModel;
using System.Drawing;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using System.Web;
using System.Web.UI;
using System.Web.Security ;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Common;
using Common.Data;
using SystemFramework;
using BusinessFacade;
using BusinessFacade.Statistics ;
using RalveLia.WebUI.Base;

namespace RalveLia.WebUI.Statistics
{
	/// <summary>
	/// Summary description for ieactivity.
	/// </summary>
	public class ieactivity : RalveLia.WebUI.Base.BasePage
	{

		protected System.Web.UI.WebControls.DataGrid dtgApp;

		private double nMaxTime = 0;

		protected System.Web.UI.WebControls.TextBox txtDateTo;
		protected System.Web.UI.WebControls.TextBox txtDateFrom;
		protected System.Web.UI.WebControls.Panel pnlCustomDate;
		protected System.Web.UI.WebControls.CheckBox chkSun;
		protected System.Web.UI.WebControls.CheckBox chkSat;
		protected System.Web.UI.WebControls.TextBox Textbox1;
		protected System.Web.UI.WebControls.CheckBox chkOvertime;
		protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lblInclude;
		protected System.Web.UI.WebControls.Button btnPrintVer;
		protected OboutInc.Postback.Postback pb;

		private BusinessFacade.Statistics.LogManager logManager = new BusinessFacade.Statistics.LogManager() ;
		public string strPageHeader = "Internet Activity";

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (pb.IsPostback)
			{			
				try 
				{
					Session["CUserName"] = pb.Data.Split('#')[0];
					Session["CUserID"] = pb.Data.Split('#')[1];
					
				}
				catch 
				{
				}
				return;
			}
			Session["CPage"] = "InternetActivity";
			

			Translator translator;
			try 
			{
				translator = Translator.CreateTranslator(); 
				lblTimePeriod.Text = translator["LBL_TIME_PERIOD"] ;
				lblFrom.Text = translator["LBL_FROM"] ;
				lblTo.Text = translator["LBL_TO"] ;
				btnPrintVer.Text = translator["BTN_PRINTABLE_VERSION"] ;
				lblInclude.Text = translator["LBL_INCLUDE"] ;
				chkSat.Text = translator["CHK_SATURDAYS"] ;
				chkSun.Text = translator["CHK_SUNDAYS"] ;
				btnLogout.Text = translator["BTN_LOGOUT"] ;
				dtgApp.Columns[1].HeaderText = translator["DTG_HEADER_WWW"] ;
				dtgApp.Columns[3].HeaderText = translator["DTG_HEADER_TIME"] ;
				strPageHeader = translator["HDR_INTERNET_ACTIVITY"] ;
				chkOvertime.Text = translator["CHK_OVERTIME"] ;
				
			}
			catch
			{
			}

			if (!Page.IsPostBack) 
			{
				FillDdlPeriod();
				if (Session["CTime"] != null)
				{
					ddlTime.SelectedValue = Session["CTime"].ToString() ;
				}
				if (Session["CISat"] != null)
					chkSat.Checked = Boolean.Parse(Session["CISat"].ToString());
				else
				{
					chkSat.Checked = false;
					Session["CISat"] = chkSat.Checked;
				}
				if (Session["CISun"] != null)
					chkSun.Checked = Boolean.Parse(Session["CISun"].ToString());
				else
				{
					chkSun.Checked = false;
					Session["CISun"] = chkSun.Checked;
				}
				SortAscending = false;

			}
			else 
			{
				if (Session["CTimeUD"] != null)
				{
					Session["CTime"] = Session["CTimeUD"];
					ddlTime.SelectedValue = Session["CTimeUD"].ToString();
					Session["CTimeUD"] = null;
				}
			}

			if (Session["CUserName"] != null)
				strPageHeader = strPageHeader + " - " + Session["CUserName"];
			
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
			this.ddlTime.SelectedIndexChanged += new System.EventHandler(this.ddlTime_SelectedIndexChanged);
			this.chkSat.CheckedChanged += new System.EventHandler(this.chkSat_CheckedChanged);
			this.chkSun.CheckedChanged += new System.EventHandler(this.chkSun_CheckedChanged);
			this.chkOvertime.CheckedChanged += new System.EventHandler(this.chkOvertime_CheckedChanged);
			this.btnPrintVer.Click += new System.EventHandler(this.btnPrintVer_Click);
			this.dtgApp.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dtgApp_ItemCommand);
			this.dtgApp.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dtgApp_SortCommand);
			this.dtgApp.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgApp_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void FillDataGridIE(DateTime dtStart, DateTime dtEnd, string userName, bool includeSat, bool includeSun)
		{
			StatisticsActivityAppCollection appCol;
			if (!chkOvertime.Checked)
				appCol = logManager.GetActivityIEActivityList(dtStart, dtEnd, userName, includeSat, includeSun);
			else
			{
				appCol = logManager.GetActivityIEActivityList(dtStart, dtEnd, userName, includeSat, includeSun, int.Parse(Session["CWorkStart"].ToString()) ,int.Parse(Session["CWorkEnd"].ToString()));
			}
			if (appCol != null)
			{
				SortGridData(appCol, SortField, SortAscending);
				foreach (StatisticsActivityApp app in appCol) nMaxTime = Math.Max(nMaxTime, app.Value);
				dtgApp.DataSource = appCol;
				dtgApp.DataBind();
			}
		}


		private void dtgUsers_ItemDataBound(object sender, DataGridItemEventArgs e)
		{

		}

		private void dtgUsers_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				Session["CUserName"] = ((LinkButton) (e.Item.Cells[0].Controls[0])).Text;
				Session["CUserID"] = e.Item.ItemIndex;
				Refresh();
			}
			
		}

		private void ddlTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["CTime"] = ddlTime.SelectedValue;
			Refresh();
			SetDate();

		}


		protected override void FillDataGrid(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun)
		{
			if (Session["CUserName"] == null)
				Session["CUserName"] = "";
			nMaxTime = 0;
			FillDataGridIE(dtStart, dtEnd, Session["CUserName"].ToString(), includeSat, includeSun);
		}

		#region SET DATE FROM/TO
		private void SetDate()
		{
			switch (ddlTime.SelectedValue)
			{
				case "0" :
					// Yesterday
					txtDateFrom.Text = DateTime.Today.AddDays(-1).ToShortDateString();
					txtDateTo.Text = DateTime.Today.AddDays(-1).ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-1);
					Session["CDateTo"] = DateTime.Today.AddDays(-1);
					break;
				case "1" :
					// Today
					txtDateFrom.Text = DateTime.Today.ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today;
					Session["CDateTo"] = DateTime.Today;
					break;
				case "2" :
					// Last 7 days
					txtDateFrom.Text = DateTime.Today.AddDays(-7).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-7);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "3" :
					// Last 15 days
					txtDateFrom.Text = DateTime.Today.AddDays(-14).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today.AddDays(-14);
					Session["CDateTo"] = DateTime.Today;
					
					break;
				case "4" :
					// Last 30 days
					txtDateFrom.Text = DateTime.Today.AddDays(-30).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-30);
					Session["CDateTo"] = DateTime.Today;
					
					break;
				case "5" :
					// Last 60 days
					txtDateFrom.Text = DateTime.Today.AddDays(-60).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-60);
					Session["CDateTo"] = DateTime.Today;
					
					break;
				case "6" :
					// Last 90 days
					txtDateFrom.Text = DateTime.Today.AddDays(-90).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-90);
					Session["CDateTo"] = DateTime.Today;
					
					break;
				case "7" :
					// Last 180 days
					txtDateFrom.Text = DateTime.Today.AddDays(-180).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-180);
					Session["CDateTo"] = DateTime.Today;
					
					break;
				case "8" :
					// Last 365 days
					txtDateFrom.Text = DateTime.Today.AddDays(-365).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-365);
					Session["CDateTo"] = DateTime.Today;
					
					break;
				case "9" :
					// Custom date
					txtDateFrom.Text = ((DateTime) Session["CDateFrom"]).ToShortDateString();
					txtDateTo.Text =  ((DateTime) Session["CDateTo"]).ToShortDateString();
					break;
				case "10" :
					// This week
					txtDateFrom.Text = GetThisWeekStart(DateTime.Today).ToShortDateString();
					txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = GetThisWeekStart(DateTime.Today);
					Session["CDateTo"] = DateTime.Today;
					
					break;

				case "11" :

					// Last week
					txtDateFrom.Text = GetLastWeekStart(DateTime.Today).ToShortDateString();
					txtDateTo.Text = GetLastWeekEnd(DateTime.Today).ToShortDateString();	
					Session["CDateFrom"] = GetLastWeekStart(DateTime.Today);
					Session["CDateTo"] = GetLastWeekEnd(DateTime.Today);
					
					break;
				default:
					break;
			}
			
		} 
		#endregion


		private void dtgApp_ItemCommand(object source, DataGridCommandEventArgs e)
		{

		}

		private void dtgApp_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			Panel pnl;
			System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
			string strURL;

            if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				e.Item.Cells[1].Width =new System.Web.UI.WebControls.Unit("10");
				e.Item.Cells[1].Width =new System.Web.UI.WebControls.Unit("440");
				e.Item.Cells[2].Width =new System.Web.UI.WebControls.Unit("10");
				e.Item.Cells[3].Width =new System.Web.UI.WebControls.Unit("50");
				e.Item.Cells[4].Width =new System.Web.UI.WebControls.Unit("200");

				double dTime = double.Parse(e.Item.Cells[2].Text);
				if (nMaxTime == 0 || dTime > nMaxTime)
					nMaxTime = dTime;
				

				pnl = (Panel) e.Item.Cells[4].Controls[1];
				if (nMaxTime != 0)
					pnl.Width = new System.Web.UI.WebControls.Unit(Math.Round(((dTime * 180) / nMaxTime),0));
				pnl.BackColor = System.Drawing.ColorTranslator.FromHtml(  StatisticsData.GetStatisticsColor(StatisticsColors.H2K));
	
				strURL =((HyperLink) e.Item.Cells[1].Controls[0]).Text;

				((HyperLink) e.Item.Cells[1].Controls[0]).ToolTip= strURL ;

				if (strURL.Length > Constants.IEACTIVITY_URL_CHAR_NO)
					((HyperLink) e.Item.Cells[1].Controls[0]).Text= strURL.Remove(Constants.IEACTIVITY_URL_CHAR_NO,strURL.Length- Constants.IEACTIVITY_URL_CHAR_NO) + "...";


				if (e.Item.Cells[5].Text == BrowserType.IExplorer.ToString())
				{
					img.ImageUrl = "..//images//msie.jpg";
					img.ToolTip = "Internet Explorer";
					if (strURL.IndexOf("http://") !=0 && strURL.IndexOf("https://") !=0 &&  strURL.IndexOf(":\\") == -1)
						((HyperLink) e.Item.Cells[1].Controls[0]).NavigateUrl = "http://" + strURL ;
					
				}
				else if (e.Item.Cells[5].Text == BrowserType.Mozzila.ToString())

				{
					img.ImageUrl = "..//images//mozilla.jpg";
					img.ToolTip = "Mozilla";
					((HyperLink) e.Item.Cells[1].Controls[0]).NavigateUrl = "" ;
					
					
				}

				else if (e.Item.Cells[5].Text == BrowserType.Netscape.ToString())
				
				{
					img.ImageUrl = "..//images//netscape.jpg";
					img.ToolTip = "Netscape";
					((HyperLink) e.Item.Cells[1].Controls[0]).NavigateUrl = "" ;
				}

				else if (e.Item.Cells[5].Text == BrowserType.Opera.ToString())

				{
					img.ImageUrl = "..//images//opera.jpg";
					img.ToolTip = "Opera";
					((HyperLink) e.Item.Cells[1].Controls[0]).NavigateUrl = "" ;
				}

				if (e.Item.Cells[5].Text == BrowserType.Firefox.ToString())
				{
					img.ImageUrl = "..//images//firefox.gif";
					((HyperLink) e.Item.Cells[1].Controls[0]).NavigateUrl = "" ;
					img.ToolTip = "Firefox";
				}
				
				else if (e.Item.Cells[5].Text == BrowserType.Avant.ToString())
				
				{
					img.ImageUrl = "..//images//avant.jpg";
					if (strURL.IndexOf("http://") !=0 && strURL.IndexOf("https://") !=0 &&  strURL.IndexOf(":\\") == -1)
						((HyperLink) e.Item.Cells[1].Controls[0]).NavigateUrl = "http://" + strURL ;		
					
					img.ToolTip = "Avant Browser";
				}
				e.Item.Cells[0].Controls.Add(img);
				
				//CHANGE ROW COLOR ON MOUSEOVER
				e.Item.Attributes["onmouseover"] = "javascript:prettyDG_changeBackColor(this, true);";
				e.Item.Attributes["onmouseout"] = "javascript:prettyDG_changeBackColor(this, false);";
			}
		}

		private void chkSat_CheckedChanged(object sender, System.EventArgs e)
		{
			Session["CISat"] = chkSat.Checked;
			Refresh();				
		}

		private void chkSun_CheckedChanged(object sender, System.EventArgs e)
		{
			Session["CISun"] = chkSun.Checked;
			Refresh();			
		}

		private void chkOvertime_CheckedChanged(object sender, System.EventArgs e)
		{

		}


		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			Session.Abandon();
			FormsAuthentication.SignOut();
			Response.Redirect("../default.aspx");
		}
		private void SortGridData(StatisticsActivityAppCollection list, string sortField, bool  asc)
		{

			StatisticsActivityAppCollection.ActivityAppFields field =  StatisticsActivityAppCollection.ActivityAppFields.Value;

			switch (sortField)
			{
				case "Name" :
					field = StatisticsActivityAppCollection.ActivityAppFields.Name;
					break;
				case "Value" :
					field = StatisticsActivityAppCollection.ActivityAppFields.Value;
					break;
			}
			list.Sort(field,asc);

		}
		

		private void dtgApp_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			SortField = e.SortExpression;
			Refresh();
		}

		private void btnPrintVer_Click(object sender, System.EventArgs e)
		{
			Session["CDateStart"] = GetPeriodStartDate();
			Session["CDateEnd"] = GetPeriodEndDate();
			Session["CChkOvertime"] = chkOvertime.Checked;
			RegisterStartupScript("1","<script>window.open('.\\\\Print\\\\ieactivity.aspx','_blank','width=700,height=750,status=no,resizable=yes, toolbar=no, titlebar=no, scrollbars=yes')</script>");
		}
	}
}
