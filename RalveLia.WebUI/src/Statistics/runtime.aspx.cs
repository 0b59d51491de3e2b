namespace RalveLia.WebUI.Statistics
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI;
	using System.Collections;
	using BusinessFacade;
	using BusinessFacade.Statistics;
	using Common.Data;
	using SystemFramework;

	public class runtime : RalveLia.WebUI.Base.BasePage
	{
		public String strPageHeader = "Program Runtime";

		protected System.Web.UI.WebControls.DataGrid dtgApp;
		protected System.Web.UI.WebControls.TextBox txtDateTo;
		protected System.Web.UI.WebControls.TextBox txtDateFrom;
		protected System.Web.UI.WebControls.Panel pnlCustomDate;
		protected System.Web.UI.WebControls.CheckBox chkSun;
		protected System.Web.UI.WebControls.CheckBox chkSat;
		protected System.Web.UI.WebControls.ImageButton btnPrint;
		protected System.Web.UI.WebControls.CheckBox chkOvertime;
		protected System.Web.UI.WebControls.TextBox Textbox1;
		protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.WebControls.Button btnPrintVer;
			
		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lblInclude;

		private double nMaxTime = 0;
		private static Hashtable mapPeriodAndIndex;

		private class PeriodsFilter
		{
			public const int YESTERDAY = 0, TODAY = 1, LAST_WEEK = 2, LAST_FOURTEEN = 3, LAST_MONTH = 4, LAST_TWO_MONTHS = 5,
				LAST_THREE_MONTHS = 6, LAST_SIX_MONTHS = 7, LAST_YEAR = 8, CUSTOM_RANGE = 9, THIS_WEEK = 10, PREVIOUS_WEEK = 11;
		}
		private LogManager logManager = new LogManager();
		
		protected OboutInc.Postback.Postback pb;

		private void Page_Load(object sender, System.EventArgs e)
		{

			if (pb.IsPostback)
			{
				try
				{
					Session["CUserName"] = pb.Data.Split('#')[0];
					Session["CUserID"] = pb.Data.Split('#')[1];
				}
				catch {}
				return;
			}

			Session["CPage"] = "ProgramRuntime";
			
			try
			{
				Translator translator = Translator.CreateTranslator();
				lblTimePeriod.Text = translator["LBL_TIME_PERIOD"];
				lblFrom.Text = translator["LBL_FROM"];
				lblTo.Text = translator["LBL_TO"];
				btnPrintVer.Text = translator["BTN_PRINTABLE_VERSION"];
				lblInclude.Text = translator["LBL_INCLUDE"];
				chkSat.Text = translator["CHK_SATURDAYS"];
				chkSun.Text = translator["CHK_SUNDAYS"];
				btnLogout.Text = translator["BTN_LOGOUT"];
				dtgApp.Columns[0].HeaderText = translator["DTG_HEADER_APPLICATION_NAME"];
				dtgApp.Columns[2].HeaderText = translator["DTG_HEADER_TIME"];
				strPageHeader = translator["HDR_PROGRAM_RUNTIME"];
				chkOvertime.Text = translator["CHK_OVERTIME"];
			}
			catch
			{
			}	
			
			if (!this.Page.IsPostBack)
			{
				FillDdlPeriod(); 
				if (Session["CTime"] != null)
					ddlTime.SelectedValue = Session["CTime"].ToString();
				if (Session["CISat"] != null)
					chkSat.Checked = bool.Parse(Session["CISat"].ToString());
				else
				{
					chkSat.Checked = false;
					Session["CISat"] = chkSat.Checked;
				}
				if (Session["CISun"] != null)
					chkSun.Checked = bool.Parse(Session["CISun"].ToString());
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
			{
				strPageHeader = strPageHeader + " - "+HttpUtility.HtmlEncode(Session["CUserName"].ToString());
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			this.ddlTime.SelectedIndexChanged += new System.EventHandler(this.ddlTime_SelectedIndexChanged);
			this.chkSat.CheckedChanged += new System.EventHandler(this.chkSat_CheckedChanged);
			this.chkSun.CheckedChanged += new System.EventHandler(this.chkSun_CheckedChanged);
			this.btnPrint.Click += new System.Web.UI.ImageClickEventHandler(this.btnPrint_Click);
			this.btnPrintVer.Click += new System.EventHandler(this.btnPrintVer_Click);
			this.dtgApp.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dtgApp_SortCommand);
			this.dtgApp.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgApp_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void FillDataGridApp(DateTime dtStart, DateTime dtEnd, String userName, Boolean includeSat, Boolean includeSun)
		{			
			StatisticsActivityAppCollection list;
			if (!chkOvertime.Checked)
				list = logManager.GetActivityAppList(dtStart, dtEnd, userName, includeSat, includeSun);
			else
				list = logManager.GetActivityAppList(dtStart, dtEnd, userName, includeSat, includeSun, int.Parse(Session["CWorkStart"].ToString()), int.Parse(Session["CWorkEnd"].ToString()));

			if(list != null)
			{
				SortGridData(list, SortField, SortAscending);
				foreach (StatisticsActivityApp app in list) nMaxTime = Math.Max(nMaxTime, app.Value);

				dtgApp.DataSource=list;
				dtgApp.DataBind();
			}
		}

		private void dtgUsers_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				Session["CUserName"] = (((e.Item.Cells[0].Controls[0] as LinkButton).Text));
				Session["CUserID"] = e.Item.ItemIndex;

				
				Refresh();
			}
		}

		protected override void FillDataGrid(DateTime dtStart, DateTime dtEnd, Boolean includeSat, Boolean includeSun)
		{
			if (Session["CUserName"] == null) Session["CUserName"] = "";

			nMaxTime = 0;
			FillDataGridApp(dtStart, dtEnd, Session["CUserName"].ToString(), includeSat, includeSun);
		}

		private void SetDate()
		{
			if(mapPeriodAndIndex == null)
			{
				Hashtable map = new Hashtable(24);
				map.Add("0", PeriodsFilter.YESTERDAY);
				map.Add("1", PeriodsFilter.TODAY);
				map.Add("2", PeriodsFilter.LAST_WEEK);
				map.Add("3", PeriodsFilter.LAST_FOURTEEN);
				map.Add("4", PeriodsFilter.LAST_MONTH);
				map.Add("5", PeriodsFilter.LAST_TWO_MONTHS);
				map.Add("6", PeriodsFilter.LAST_THREE_MONTHS);
				map.Add("7", PeriodsFilter.LAST_SIX_MONTHS);
				map.Add("8", PeriodsFilter.LAST_YEAR);
				map.Add("9", PeriodsFilter.CUSTOM_RANGE);
				map.Add("10", PeriodsFilter.THIS_WEEK);
				map.Add("11", PeriodsFilter.PREVIOUS_WEEK);
				
				mapPeriodAndIndex = map;
			}
			object index = mapPeriodAndIndex[ddlTime.SelectedValue];
			if(index != null)
			{
				switch((int)index)
				{
					case 0:
					{
						this.txtDateFrom.Text = System.DateTime.Today.AddDays(-1).ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.AddDays(-1).ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today.AddDays(-1);
						Session["CDateTo"] = System.DateTime.Today.AddDays(-1);
						break;}
					case 1:
					{
						this.txtDateFrom.Text = System.DateTime.Today.ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today;
						Session["CDateTo"] = System.DateTime.Today;
						break;}
					case 2:
					{
						this.txtDateFrom.Text = System.DateTime.Today.AddDays(-7).ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today.AddDays(-7);
						Session["CDateTo"] = System.DateTime.Today;
						break;}
					case 3:
					{
						this.txtDateFrom.Text = System.DateTime.Today.AddDays(-14).ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today.AddDays(-14);
						Session["CDateTo"] = System.DateTime.Today;
						break;}
					case 4:
					{
						this.txtDateFrom.Text = System.DateTime.Today.AddDays(-30).ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today.AddDays(-30);
						Session["CDateTo"] = System.DateTime.Today;
						break;}
					case 5:
					{
						this.txtDateFrom.Text = System.DateTime.Today.AddDays(-60).ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today.AddDays(-60);
						Session["CDateTo"] = System.DateTime.Today;
						break;}
					case 6:
					{
						this.txtDateFrom.Text = System.DateTime.Today.AddDays(-90).ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today.AddDays(-90);
						Session["CDateTo"] = System.DateTime.Today;
						break;}
					case 7:
					{
						this.txtDateFrom.Text = System.DateTime.Today.AddDays(-180).ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today.AddDays(-180);
						Session["CDateTo"] = System.DateTime.Today;
						break;}
					case 8:
					{
						this.txtDateFrom.Text = System.DateTime.Today.AddDays(-365).ToShortDateString();
						this.txtDateTo.Text =  System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = System.DateTime.Today.AddDays(-365);
						Session["CDateTo"] = System.DateTime.Today;
						break;}
					case 9:
					{
						this.txtDateFrom.Text = ((DateTime)Session["CDateFrom"]).ToShortDateString();
						this.txtDateTo.Text =  ((DateTime)Session["CDateTo"]).ToShortDateString() ;
						break;}
					case 10:

						this.txtDateFrom.Text = GetThisWeekStart(System.DateTime.Today).ToShortDateString();
						this.txtDateTo.Text = System.DateTime.Today.ToShortDateString();

						Session["CDateFrom"] = GetThisWeekStart(System.DateTime.Today);
						Session["CDateTo"] = System.DateTime.Today;
						break;
					case 11:

						this.txtDateFrom.Text = GetLastWeekStart(System.DateTime.Today).ToShortDateString();
						this.txtDateTo.Text = GetLastWeekEnd(System.DateTime.Today).ToShortDateString();

						Session["CDateFrom"] = GetLastWeekStart(System.DateTime.Today);
						Session["CDateTo"] = GetLastWeekEnd(System.DateTime.Today);
						break;
				}
			}
		}

		private void dtgApp_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{	
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				// set column width
				e.Item.Cells[0].Width = Unit.Parse("310");
				e.Item.Cells[1].Width = Unit.Parse("50");
				e.Item.Cells[2].Width = Unit.Parse("50");
				e.Item.Cells[3].Width = Unit.Parse("310");

				double activeTime = Double.Parse(e.Item.Cells[1].Text);
				if (nMaxTime == 0 || activeTime > nMaxTime) nMaxTime = activeTime;


				// set link
				String appName = (e.Item.Cells[0].Controls[0] as HyperLink).Text;
				if (this.IsDocumentApplication(appName))
					(e.Item.Cells[0].Controls[0] as HyperLink).NavigateUrl = "msoffice.aspx";
				else
					if (this.IsInternetApplication(appName))
						(e.Item.Cells[0].Controls[0] as HyperLink).NavigateUrl = "ieactivity.aspx";
				

		
				// progressbar
				Panel p = e.Item.Cells[3].Controls[1] as Panel;
				if(nMaxTime != 0)
					p.Width = Unit.Parse(Math.Round(activeTime * 250 / nMaxTime, 0).ToString());


				if(e.Item.ItemIndex < Common.Constants.PIE_CHART_ITEMS_NO)
					p.BackColor = ColorTranslator.FromHtml(StatisticsData.GetStatisticsColor((StatisticsColors)((e.Item.ItemIndex + 1) % 11)));
				else
					p.BackColor = ColorTranslator.FromHtml(Common.Constants.COLORS_OTHER);

				p.ToolTip = appName + " (" + e.Item.Cells[2].Text + " h)";

				
				// effects
				e.Item.Attributes["onmouseover"] = "javascript:prettyDG_changeBackColor(this, true);";
				e.Item.Attributes["onmouseout"] = "javascript:prettyDG_changeBackColor(this, false);";
			}
		}

		private void ddlTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["CTime"] = ddlTime.SelectedValue;
			
			Refresh();
			SetDate();
		}

		private void ddlTime_Load(object sender, System.EventArgs e)
		{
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

		private void btnPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.Session["CDateStart"] = GetPeriodStartDate();
			this.Session["CDateEnd"] = GetPeriodEndDate();
			Session["CChkOvertime"] = chkOvertime.Checked;

			this.RegisterStartupScript("1","<script>window.open('.\\\\Print\\\\runtime.aspx','_blank'," + 
					"'width=700,height=750,status=no,resizable=yes, toolbar=no, titlebar=no, scrollbars=yes')</script>");
		}

		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			Session.Abandon();
			System.Web.Security.FormsAuthentication.SignOut();
			Response.Redirect("../default.aspx");
		}

		private void SortGridData(StatisticsActivityAppCollection list, String sortField, Boolean asc)
		{
			StatisticsActivityAppCollection.ActivityAppFields af = StatisticsActivityAppCollection.ActivityAppFields.Value;
			switch(sortField)
			{
				case "Name":	af = StatisticsActivityAppCollection.ActivityAppFields.Name;	break;
				case "Value":	af = StatisticsActivityAppCollection.ActivityAppFields.Value;	break;
			}

			list.Sort(af, asc);
		}

		private void dtgApp_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			SortField = e.SortExpression;				
			Refresh();
		}

		private void btnPrintVer_Click(object sender, System.EventArgs e)
		{
			this.Session["CDateStart"] = GetPeriodStartDate();
			this.Session["CDateEnd"] = GetPeriodEndDate();

			Session["CChkOvertime"] = chkOvertime.Checked;

			this.RegisterStartupScript("1","<script>window.open('.\\\\Print\\\\runtime.aspx','_blank'," + 
					"'width=700,height=750,status=no,resizable=yes, toolbar=no, titlebar=no, scrollbars=yes')</script>");
		}
		
	}
	public class stdgen : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}

	public class stdgenover : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
