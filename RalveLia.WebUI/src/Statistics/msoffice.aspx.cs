namespace RalveLia.WebUI.Statistics
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using RalveLia.WebUI.Base;
	using Common;
	using Common.Data;
	using SystemFramework;
	/// <summary>
	/// Document monitoring statistics page.
	/// </summary>
	public class msoffice : BasePage
	{
		private double nMaxTime = 0;
		public string strPageHeader = "Document Monitoring";
		private BusinessFacade.Statistics.LogManager logManager = new BusinessFacade.Statistics.LogManager();

		protected System.Web.UI.WebControls.DataGrid dtgApp;
		protected System.Web.UI.WebControls.TextBox txtDateFrom;
		protected System.Web.UI.WebControls.TextBox txtDateTo;
		protected System.Web.UI.WebControls.Panel pnlCustomDate;
		protected System.Web.UI.WebControls.CheckBox chkSat;
		protected System.Web.UI.WebControls.CheckBox chkSun;
		protected System.Web.UI.WebControls.TextBox Textbox1;
		protected System.Web.UI.WebControls.CheckBox chkOvertime;
		protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lblInclude;
		protected System.Web.UI.WebControls.Button btnPrintVer;
		protected OboutInc.Postback.Postback pb;
		
		private void Page_Load(object sender, System.EventArgs e)
		{		
			if (this.pb.IsPostback)
			{
				// save user settings
				try 
				{
					Session ["CUserName"] = this.pb.Data.Split ('#')[0];
					Session ["CUserID"] = this.pb.Data.Split ('#')[1];
				}
				catch {} // user is already not logged in

				return;
			}			
			
			Session["CPage"] = "DocumentMonitoring";
			
			try 
			{
				Translator translator = Translator.CreateTranslator ();
				lblTimePeriod.Text = translator["LBL_TIME_PERIOD"];
				lblFrom.Text = translator["LBL_FROM"];
				lblTo.Text = translator["LBL_TO"];
				
				btnPrintVer.Text = translator["BTN_PRINTABLE_VERSION"];
				this.lblInclude.Text = translator["LBL_INCLUDE"];
				this.chkSat.Text = translator["CHK_SATURDAYS"];
				this.chkSun.Text = translator["CHK_SUNDAYS"];
				this.btnLogout.Text = translator["BTN_LOGOUT"];
						
				this.dtgApp.Columns[1].HeaderText = translator["DTG_HEADER_DOCUMENT"];
				this.dtgApp.Columns[3].HeaderText = translator["DTG_HEADER_TIME"];
				
				this.strPageHeader = translator["HDR_DOCUMENT_MONITORING"];
				this.chkOvertime.Text = translator["CHK_OVERTIME"];
			}
			catch {}

			if (!this.Page.IsPostBack) 
			{
				FillDdlPeriod ();

				// set last user selection
				if (Session ["CTime"] != null)
					this.ddlTime.SelectedValue = Session ["CTime"].ToString();

				if (Session ["CISat"] != null)
					chkSat.Checked = bool.Parse (Session ["CISat"].ToString());
				else
				{
					chkSat.Checked = false;
					Session ["CISat"] = this.chkSat.Checked;
				}
				
				if (Session ["CISun"] != null)
					chkSun.Checked = bool.Parse (Session ["CISun"].ToString());
				else 
				{
					chkSun.Checked = false;
					Session ["CISun"] = this.chkSun.Checked;
				}

				this.SortAscending = false;			
			}
			else if (Session ["CTimeUD"] != null) 
			{
				//user defained time from print
				Session ["CTime"] = Session ["CTimeUD"];
				this.ddlTime.SelectedValue = Session ["CTimeUD"].ToString();
				Session ["CTimeUD"] = null;
			}

			if (Session["CUserName"] != null)
				this.strPageHeader += " - " + HttpUtility.HtmlEncode(Session["CUserName"].ToString());
			
			this.Refresh();
			this.SetDate();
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
			this.btnPrintVer.Click +=new EventHandler(btnPrintVer_Click);
			this.dtgApp.SortCommand +=new DataGridSortCommandEventHandler(dtgApp_SortCommand);
			this.dtgApp.ItemDataBound += new DataGridItemEventHandler(dtgApp_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	
		private void FillDataGridMS (DateTime dtStart, DateTime dtEnd, string userName, bool includeSat, bool includeSun)
		{			
			StatisticsActivityAppCollection apps;
			
			if (!this.chkOvertime.Checked)
			{
				apps = this.logManager.GetActivityMSActivityList (dtStart, dtEnd, userName,
					includeSat, includeSun);

			}
			else
			{
				apps = this.logManager.GetActivityMSActivityList (dtStart, dtEnd, userName, includeSat, includeSun,
					Int32.Parse (Session["CWorkStart"].ToString()), Int32.Parse (Session["CWorkEnd"].ToString()));
			}
	
			// apps can be null
			if (apps != null)
			{
				this.SortGridData (apps, this.SortField, this.SortAscending);
				foreach (StatisticsActivityApp app in apps) nMaxTime = Math.Max(nMaxTime, app.Value);
				this.dtgApp.DataSource = apps;
				this.dtgApp.DataBind();
			}
		}

		private void dtgUsers_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
		}

		private void dtgUsers_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				Session["CUserName"] = ((LinkButton)e.Item.Cells[0].Controls[0]).Text;
				Session ["CUserID"] = e.Item.ItemIndex;
				this.Refresh ();
			}
		}

		private void ddlTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session ["CTime"] = this.ddlTime.SelectedValue;
			this.Refresh();
			this.SetDate();
		}
		

		protected override void FillDataGrid(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun)
		{
			if (Session["CUserName"] == null)
				Session["CUserName"] = "";

			nMaxTime = 0;
			this.FillDataGridMS(dtStart, dtEnd, Session["CUserName"].ToString(),includeSat, includeSun);
		}
	

		private void SetDate() 
		{
			switch (this.ddlTime.SelectedValue) 
			{
				case "0":	//last day
					this.txtDateFrom.Text = DateTime.Today.AddDays(-1).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.AddDays(-1).ToShortDateString();
					Session ["CDateFrom"] = DateTime.Today.AddDays(-1);
					Session ["CDateTo"] = DateTime.Today.AddDays(-1);
					break;
				case "1":	//today
					this.txtDateFrom.Text = DateTime.Today.ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session ["CDateFrom"] = DateTime.Today;
					Session ["CDateTo"] = DateTime.Today;					
					break;
				case "2":	//last 7 days
					this.txtDateFrom.Text = DateTime.Today.AddDays(-7).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session ["CDateFrom"] = DateTime.Today.AddDays(-7);
					Session ["CDateTo"] = DateTime.Today;
					break;
				case "3":	//last 14 days
					this.txtDateFrom.Text = DateTime.Today.AddDays(-14).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();					
					Session ["CDateFrom"] = DateTime.Today.AddDays(-14);
					Session ["CDateTo"] = DateTime.Today;					
					break;
				case "4":	//last 30 days
					this.txtDateFrom.Text = DateTime.Today.AddDays(-30).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();					
					Session ["CDateFrom"] = DateTime.Today.AddDays(-30);
					Session ["CDateTo"] = DateTime.Today;					
					break;
				case "5":	//last 60 days
					this.txtDateFrom.Text = DateTime.Today.AddDays(-60).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();										
					Session ["CDateFrom"] = DateTime.Today.AddDays(-60);
					Session ["CDateTo"] = DateTime.Today;					
					break;
				case "6":	//last 90 days
					this.txtDateFrom.Text = DateTime.Today.AddDays(-90).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();										
					Session ["CDateFrom"] = DateTime.Today.AddDays(-90);
					Session ["CDateTo"] = DateTime.Today;					
					break;
				case "7":	//last 180 days
					this.txtDateFrom.Text = DateTime.Today.AddDays(-180).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();		
					Session ["CDateFrom"] = DateTime.Today.AddDays(-180);
					Session ["CDateTo"] = DateTime.Today;					
					break;
				case "8":	//last 365 days
					this.txtDateFrom.Text = DateTime.Today.AddDays(-365).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();										
					Session ["CDateFrom"] = DateTime.Today.AddDays(-365);
					Session ["CDateTo"] = DateTime.Today;					
					break;
				case "9":	//user defined
					this.txtDateFrom.Text = ((DateTime)(Session["CDateFrom"])).ToShortDateString();
					this.txtDateTo.Text = ((DateTime)(Session["CDateTo"])).ToShortDateString();					
					break;
				case "10":	//this week
					this.txtDateFrom.Text = GetThisWeekStart(DateTime.Today).ToShortDateString();
					this.txtDateTo.Text = DateTime.Today.ToShortDateString();
					Session ["CDateFrom"] = GetThisWeekStart(DateTime.Today);
					Session ["CDateTo"] = DateTime.Today;
					break;
				default:	//last week
					this.txtDateFrom.Text = GetLastWeekStart (DateTime.Today).ToShortDateString();
					this.txtDateTo.Text = GetLastWeekEnd(DateTime.Today).ToShortDateString();
					Session ["CDateFrom"] = GetLastWeekStart (DateTime.Today);
					Session ["CDateTo"] = GetLastWeekEnd (DateTime.Today);
					break;
			}
		}

		private void dtgApp_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		}

		private void dtgApp_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			Panel p;
			Image i = new Image();
			
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				// set statistic data
				double nCurrentTime = Double.Parse(e.Item.Cells[2].Text);
				if (nMaxTime == 0 || nCurrentTime > nMaxTime)
					nMaxTime = nCurrentTime;
				
				p = (Panel)e.Item.Cells[4].Controls[1];
				if (nMaxTime != 0)
					p.Width = Unit.Parse (Math.Round(nCurrentTime * 180 / nMaxTime,0).ToString());
				p.BackColor = System.Drawing.ColorTranslator.FromHtml (StatisticsData.GetStatisticsColor (StatisticsColors.H2K));;

				// add document symbol
				string strTemp = ((HyperLink)e.Item.Cells[1].Controls[0]).Text;
				((HyperLink)e.Item.Cells[1].Controls[0]).ToolTip = strTemp;
				if (strTemp.Length > 70)
					((HyperLink)e.Item.Cells[1].Controls[0]).Text = strTemp.Remove(70, strTemp.Length - 70) + "...";
				((HyperLink)e.Item.Cells[1].Controls[0]).NavigateUrl = "";

				if (e.Item.Cells[5].Text == DocumentType.Word.ToString()) 
				{
					i.ImageUrl = "..//images//doc.jpg";
					i.ToolTip = "Microsoft Word";
				}
				else if (e.Item.Cells[5].Text == DocumentType.PowerPoint.ToString()) 
				{
					i.ImageUrl = "..//images//pnt.jpg";
					i.ToolTip = "Microsoft Power Point";
				}
				else if (e.Item.Cells[5].Text == DocumentType.Excel.ToString()) 
				{
					i.ImageUrl = "..//images//xls.jpg";
					i.ToolTip = "Microsoft Excel";
				}
				else if (e.Item.Cells[5].Text == DocumentType.AdobePDF.ToString()) 
				{
					i.ImageUrl = "..//images//pdf.jpg";
					i.ToolTip = "Adobe Acrobat";
				}
				else if (e.Item.Cells[5].Text == DocumentType.Access.ToString()) 
				{
					i.ImageUrl = "..//images//access.jpg";
					i.ToolTip = "Microsoft Access";
				}
				else if (e.Item.Cells[5].Text == DocumentType.Project.ToString()) 
				{
					i.ImageUrl = "..//images//project.jpg";
					i.ToolTip = "Microsoft Project";
				}
				else if (e.Item.Cells[5].Text == DocumentType.Notepad.ToString()) 
				{
					i.ImageUrl = "..//images//notepad.jpg";
					i.ToolTip = "Notepad";
				}
				else if (e.Item.Cells[5].Text == DocumentType.WordPad.ToString()) 
				{
					i.ImageUrl = "..//images//wordpad.jpg";
					i.ToolTip = "WordPad";
				}
				else if (e.Item.Cells[5].Text == DocumentType.FrontPage.ToString()) 
				{
					i.ImageUrl = "..//images//frontpage.jpg";
					i.ToolTip = "Microsoft FrontPage";
				}
				else if (e.Item.Cells[5].Text == DocumentType.Visio.ToString()) 
				{
					i.ImageUrl = "..//images//visio.jpg";
					i.ToolTip = "Microsoft Visio";
				}
				else if (e.Item.Cells[5].Text == DocumentType.OutlookExpress.ToString()) 
				{
					i.ImageUrl = "..//images//outlookexpress.jpg";
					i.ToolTip = "OutlookExpress";
				}
				else if (e.Item.Cells[5].Text == DocumentType.AutoCAD.ToString()) 
				{
					i.ImageUrl = "..//images//autocad.jpg";
					i.ToolTip = "AutoCAD";
				}
				else if (e.Item.Cells[5].Text == DocumentType.DWGTrueView.ToString()) 
				{
					i.ImageUrl = "..//images//autocad.jpg";
					i.ToolTip = "DWG TrueView";
				}
				else if (e.Item.Cells[5].Text == DocumentType.CorelPP.ToString()) 
				{
					i.ImageUrl = "..//images//corelpp.jpg";
					i.ToolTip = "Corel Photo Paint";
				}
				else if (e.Item.Cells[5].Text == DocumentType.CorelDraw.ToString()) 
				{
					i.ImageUrl = "..//images//corel.jpg";
					i.ToolTip = "Corel Draw";
				}
				else if (e.Item.Cells[5].Text == DocumentType.ArhiCAD.ToString()) 
				{
					i.ImageUrl = "..//images//arhicad.jpg";
					i.ToolTip = "ArhiCAD";
				}
				else if (e.Item.Cells[5].Text == DocumentType.Cinema4D.ToString()) 
				{
					i.ImageUrl = "..//images//cinema.jpg";
					i.ToolTip = "Cinema 4D";
				}
				else if (e.Item.Cells[5].Text == DocumentType.Gimp.ToString()) 
				{
					i.ImageUrl = "..//images//gimp.jpg";
					i.ToolTip = "Gimp";
				}
				else if (e.Item.Cells[5].Text == DocumentType.OpenOffice.ToString()) 
				{
					i.ImageUrl = "..//images//openoffice.jpg";
					i.ToolTip = "Open Office";
				}
				else
				{
					i.Visible = false;
				}

				e.Item.Cells[0].Controls.Add (i);

				// highlight on mouse over
				e.Item.Attributes["onmouseover"] = "javascript:prettyDG_changeBackColor(this, true);";
				e.Item.Attributes["onmouseout"] = "javascript:prettyDG_changeBackColor(this, false);";
			} 	
		}

		private void chkSat_CheckedChanged(object sender, System.EventArgs e)
		{
			Session ["CISat"] = this.chkSat.Checked;
			this.Refresh();
		}

		private void chkSun_CheckedChanged(object sender, System.EventArgs e)
		{
			Session ["CISun"] = this.chkSun.Checked;
			this.Refresh();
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
	
		/// <summary>
		/// Implements the sorting logic for the statistics grid.
		/// </summary>
		/// <param name="list">Collection of statistics entries</param>
		/// <param name="sortField">Field to be sorted</param>
		/// <param name="asc">Sort ascending/descending</param>
		private void SortGridData(StatisticsActivityAppCollection list, string sortField, bool asc)
		{
			StatisticsActivityAppCollection.ActivityAppFields apps = StatisticsActivityAppCollection.ActivityAppFields.Value;
        
			switch(sortField)
			{
				case "Name":
					apps = StatisticsActivityAppCollection.ActivityAppFields.Name;
					break;
				case "Value":
					apps = StatisticsActivityAppCollection.ActivityAppFields.Value;
					break;
			}
      
			list.Sort(apps, asc);
		}
		
		private void dtgApp_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			this.SortField = e.SortExpression;
			this.Refresh();
		}

		private void btnPrintVer_Click (object sender, EventArgs e)
		{
			Session ["CDateStart"] = this.GetPeriodStartDate();
			Session ["CDateEnd"] = this.GetPeriodEndDate();
			Session ["CChkOvertime"] = this.chkOvertime.Checked;
			this.RegisterStartupScript( "1", "<script>window.open('.\\\\Print\\\\msoffice.aspx','_blank','width=700,height=750,status=no,resizable=yes, toolbar=no, titlebar=no, scrollbars=yes')</script>" );
		}
	}
}
