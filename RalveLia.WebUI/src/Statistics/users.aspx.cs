/*
 * Shows a per-user activity grid for a chosen time period, with options to count Saturdays and
 * Sundays, and keeps each choice in Session so it lasts across requests. Page_Load restores or
 * defaults the period and weekend choices, translates the labels and grid headers, then calls
 * Refresh and SetDate. The period, weekend and sort handlers each update Session or the sort field
 * and call Refresh. FillDataGrid forwards to FillDataGridApp, which queries LogManager with the
 * Session's rights and work hours, sorts the result and binds it. A row click redirects to
 * overview.aspx with that user in Session, and both print buttons open Print/users.aspx in a new
 * window.
 */
using System;
using System.Data.SqlClient;

using System.Web.Security;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;
using Common.Data;


using BusinessFacade.Statistics;
using SystemFramework;
using RalveLia.WebUI.Base;

namespace RalveLia.WebUI.Statistics
{
	/// <summary>
	/// Summary description for users.
	/// </summary>
	public class users : BasePage
	{
		protected System.Web.UI.WebControls.ImageButton btnPrint;
		protected System.Web.UI.WebControls.TextBox txtDateTo;
		protected System.Web.UI.WebControls.TextBox txtDateFrom;
		protected System.Web.UI.WebControls.Panel pnlCustomDate;
		protected System.Web.UI.WebControls.CheckBox chkSun;
		protected System.Web.UI.WebControls.CheckBox chkSat;
		protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.WebControls.Button btnPrintVer;
		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lblInclude;
		protected System.Web.UI.WebControls.DataGrid dtgApp;

		/// <summary>
		/// Every FillDataGridApp call on this page object goes through this instance, and a new one
		/// is created with each page object.
		/// </summary>
		private LogManager logManager = new LogManager();
		#region Public variables
		/// <summary>
		/// Default heading text, which Page_Load replaces with the translated HDR_USERS_ACTIVITY
		/// value when translation succeeds.
		/// </summary>
		public string strPageHeader = "Users Activity";
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request, whether first load or postback, so CPage names this page while
			// it is shown.
			Session["CPage"] = "UsersActivity";
			// Put user code to initialize the page here
			if( ! Page.IsPostBack )
			{
				// The dropdown is filled before a stored period is selected, because SelectedValue
				// can only pick an item already in the list.
				FillDdlPeriod();
				
				if( Session["CTime"] != null )
				{
					ddlTime.SelectedValue	= Session["CTime"].ToString();
				}				

				// A missing weekend flag defaults to false and is written back, so later requests
				// find a value in Session.
				if( Session["CISat"] != null )
				{
					chkSat.Checked			= bool.Parse( Session["CISat"].ToString() );
				}
				else
				{
					chkSat.Checked			= false;
					Session["CISat"]		= chkSat.Checked;
				}

				if( Session["CISun"] != null )
				{
					chkSun.Checked			= bool.Parse( Session["CISun"].ToString() );
				}
				else
				{
					chkSun.Checked			= false;
					Session["CISun"]		= chkSun.Checked;
				}

			}
			else
			{
				// CTimeUD is a one-shot period override: it is copied into CTime and the dropdown,
				// then cleared so that the next postback keeps the user's own selection.
				if( Session["CTimeUD"] != null )
				{
					Session["CTime"]		= Session["CTimeUD"];
					ddlTime.SelectedValue	= Session["CTimeUD"].ToString();
					Session["CTimeUD"]		= null;
				}
			}
				
			// If the translator or any key lookup throws, the empty catch skips the remaining
			// assignments, and those controls keep their existing text.
			try
			{
				SystemFramework.Translator oT = SystemFramework.Translator.CreateTranslator();

				lblTimePeriod.Text		= oT["LBL_TIME_PERIOD"];
				lblFrom.Text			= oT["LBL_FROM"];
				lblTo.Text				= oT["LBL_TO"];
				btnPrintVer.Text		= oT["BTN_PRINTABLE_VERSION"];

				lblInclude.Text			= oT["LBL_INCLUDE"];
				chkSat.Text				= oT["CHK_SATURDAYS"];
				chkSun.Text				= oT["CHK_SUNDAYS"];
				
				//DataGrid				

				dtgApp.Columns[0].HeaderText = oT["DTG_HEADER_USER"];
				// Columns 3, 5, 7 and 9 all use the DTG_HEADER_AVG caption, one after each of
				// Active, Overtime, Idle and Online, so these indexes must match the grid's column
				// order.
				dtgApp.Columns[1].HeaderText = oT["DTG_HEADER_TOTAL"];
				dtgApp.Columns[2].HeaderText = oT["DTG_HEADER_ACTIVE"];				
				dtgApp.Columns[3].HeaderText = oT["DTG_HEADER_AVG"];
				dtgApp.Columns[4].HeaderText = oT["DTG_HEADER_OVERTIME"];
				dtgApp.Columns[5].HeaderText = oT["DTG_HEADER_AVG"];
				dtgApp.Columns[6].HeaderText = oT["DTG_HEADER_IDLE"];
				dtgApp.Columns[7].HeaderText = oT["DTG_HEADER_AVG"];
				dtgApp.Columns[8].HeaderText = oT["DTG_HEADER_ONLINE"];
				dtgApp.Columns[9].HeaderText = oT["DTG_HEADER_AVG"];
				dtgApp.Columns[10].HeaderText = oT["DTG_HEADER_ACTIVITY"];

				

				strPageHeader           = oT["HDR_USERS_ACTIVITY"];
				btnLogout.Text			= oT["BTN_LOGOUT"];
			}
			catch
			{
			}
			
			// Refresh runs on every request after the labels are set. SetDate then writes the
			// bounds for the current dropdown value into the date boxes and Session.
			Refresh();

			SetDate();
		}

		/// <summary>
		/// Without CRightsUsers in Session no query runs, so list stays null and the grid is not
		/// bound. CWorkStart and CWorkEnd must hold text that int.Parse accepts, otherwise the call
		/// throws before the query runs.
		/// </summary>
		private void FillDataGridApp( DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun )
		{
			Common.Data.StatisticsActivityUsersActivityCollection list = null;

			if( Session["CRightsUsers"] != null )
			{
				list = logManager.GetUsersActivity( dtStart, dtEnd, includeSat, includeSun, 
					int.Parse( Session["CWorkStart"].ToString() ), 
					int.Parse( Session["CWorkEnd"].ToString() ),
					Session["CRightsUsers"].ToString() );
			}

			if( list != null )
			{
				// Sorting is applied to the returned collection before binding, using the page's
				// SortField and SortAscending.
				SortGridData( list, this.SortField, this.SortAscending );

				dtgApp.DataSource	= list;
				dtgApp.DataBind();				
			}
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
			this.dtgApp.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dtgApp_ItemCommand);
			this.dtgApp.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dtgApp_SortCommand);
			this.dtgApp.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgApp_ItemDataBound);
			this.btnPrint.Click += new System.Web.UI.ImageClickEventHandler(this.btnPrint_Click);
			this.ddlTime.SelectedIndexChanged += new System.EventHandler(this.ddlTime_SelectedIndexChanged);
			this.chkSat.CheckedChanged += new System.EventHandler(this.chkSat_CheckedChanged);
			this.chkSun.CheckedChanged += new System.EventHandler(this.chkSun_CheckedChanged);
			this.btnPrintVer.Click += new System.EventHandler(this.btnPrintVer_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The new period is stored first so that Refresh and later requests use it, and SetDate
		/// then updates the shown dates to match.
		/// </summary>
		private void ddlTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["CTime"]		= ddlTime.SelectedValue;
			Refresh();
			SetDate();
		}

		/// <summary>
		/// Every row type except header and footer gets the fixed widths and hover script. Cells 1
		/// to 10 are indexed, so each such row needs at least eleven cells.
		/// </summary>
		private void dtgApp_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if( e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				e.Item.Cells[1].Width = new Unit("55");
				e.Item.Cells[2].Width = new Unit("55");
				e.Item.Cells[3].Width = new Unit("55");
				e.Item.Cells[4].Width = new Unit("55");
				e.Item.Cells[5].Width = new Unit("55");
				e.Item.Cells[6].Width = new Unit("55");
				e.Item.Cells[7].Width = new Unit("55");
				e.Item.Cells[8].Width = new Unit("55");
				e.Item.Cells[9].Width = new Unit("55");
				e.Item.Cells[10].Width = new Unit("55");
				
				// The hover handlers call a client-side prettyDG_changeBackColor function, which
				// has to exist in the rendered page.
				e.Item.Attributes.Add( "onmouseover", "javascript:prettyDG_changeBackColor(this, true);" );
				e.Item.Attributes.Add( "onmouseout" , "javascript:prettyDG_changeBackColor(this, false);" );					
			}			
		}

		private void btnPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The period bounds are put in Session before the window opens, so they are already
			// there when the window's separate request arrives.
			Session["CDateStart"] = GetPeriodStartDate();
			Session["CDateEnd"]	  = GetPeriodEndDate();

			this.RegisterStartupScript( "1", "<script>window.open('.\\\\Print\\\\users.aspx','_blank','width=700,height=750,status=no,resizable=yes, toolbar=no, titlebar=no, scrollbars=yes')</script>" );
		}

		/// <summary>
		/// Override of the base page's FillDataGrid, passing the range and weekend flags on
		/// unchanged.
		/// </summary>
		protected override void FillDataGrid(DateTime dtStart, DateTime dtEnd, bool includeSat, bool includeSun)
		{
			FillDataGridApp( dtStart, dtEnd, includeSat, includeSun );
		}

		/// <summary>
		/// Maps the dropdown value to a date range. 0 is yesterday only and 1 is today only. 2 to 8
		/// run from 7, 14, 30, 60, 90, 180 or 365 days ago up to today. 10 and 11 use this week and
		/// last week, and 9 shows the custom dates already in Session. Any other value changes
		/// nothing.
		/// </summary>
		private void SetDate()
		{
			switch( ddlTime.SelectedValue )
			{
				case "0":
					txtDateFrom.Text	= DateTime.Today.AddDays(-1).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.AddDays(-1).ToShortDateString();
					// Yesterday at midnight is stored as both bounds, so the range is the single
					// day before today.
					Session["CDateFrom"] = DateTime.Today.AddDays(-1);
					Session["CDateTo"] = DateTime.Today.AddDays(-1);
					break;
				case "1":
					txtDateFrom.Text	= DateTime.Today.ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = DateTime.Today;
					Session["CDateTo"] = DateTime.Today;
					break;
				case "2":
					txtDateFrom.Text	= DateTime.Today.AddDays(-7).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();					
					// Example: on a Wednesday, the start is the Wednesday one week earlier and the
					// end is today.
					Session["CDateFrom"] = DateTime.Today.AddDays(-7);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "3":
					txtDateFrom.Text	= DateTime.Today.AddDays(-14).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-14);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "4":
					txtDateFrom.Text	= DateTime.Today.AddDays(-30).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-30);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "5":
					txtDateFrom.Text	= DateTime.Today.AddDays(-60).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-60);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "6":
					txtDateFrom.Text	= DateTime.Today.AddDays(-90).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-90);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "7":
					txtDateFrom.Text	= DateTime.Today.AddDays(-180).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-180);
					Session["CDateTo"] = DateTime.Today;
					break;
				case "8":
					txtDateFrom.Text	= DateTime.Today.AddDays(-365).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();	
					Session["CDateFrom"] = DateTime.Today.AddDays(-365);
					Session["CDateTo"] = DateTime.Today;
					break;
					// Custom range: the Session dates are only read and shown here, never
					// replaced.
					case "9":
						txtDateFrom.Text	= ((DateTime)Session["CDateFrom"]).ToShortDateString();
						txtDateTo.Text		= ((DateTime)Session["CDateTo"]).ToShortDateString();	
						break;
				case "10":
					txtDateFrom.Text	= GetThisWeekStart( DateTime.Today ).ToShortDateString();
					txtDateTo.Text		= DateTime.Today.ToShortDateString();
					Session["CDateFrom"] = GetThisWeekStart( DateTime.Today );
					Session["CDateTo"] = DateTime.Today;
					break;
				case "11":
					txtDateFrom.Text	= GetLastWeekStart( DateTime.Today ).ToShortDateString();
					txtDateTo.Text		= GetLastWeekEnd( DateTime.Today ).ToShortDateString();
					Session["CDateFrom"] = GetLastWeekStart( DateTime.Today );
					Session["CDateTo"] = GetLastWeekEnd( DateTime.Today );
					break;
			}
		}

		/// <summary>
		/// Cell 0 of each data row must hold a LinkButton as its first control, or the cast throws.
		/// CUserID gets the row's position in the grid, which follows the current sort order rather
		/// than any value from the data.
		/// </summary>
		private void dtgApp_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if( e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				Session["CUserName"]	= ((System.Web.UI.WebControls.LinkButton)e.Item.Cells[0].Controls[0]).Text;				
				Session["CUserID"]		= e.Item.ItemIndex;
				
				// Response.Redirect ends this request, so nothing after it in the postback runs.
				Response.Redirect( "overview.aspx" );	
			}
		}

		/// <summary>
		/// The box's state is saved to Session before Refresh, so the new setting applies to this
		/// request and later ones.
		/// </summary>
		private void chkSat_CheckedChanged(object sender, System.EventArgs e)
		{
			Session["CISat"]		= chkSat.Checked;
			Refresh();
		}

		private void chkSun_CheckedChanged(object sender, System.EventArgs e)
		{
			Session["CISun"]		= chkSun.Checked;
			Refresh();
		}

		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			//
			// Remove all Session items.
			//
			Session.Abandon();
			//
			// Sign out of the system.
			//
			FormsAuthentication.SignOut();
			//
			// Redirect to the login page.
			//
			Response.Redirect("../default.aspx");
		}

		/// <summary>
		/// Maps the grid's SortExpression to a collection field. The strings must match the column
		/// sort expressions exactly, and any other value, including null, falls back to User.
		/// </summary>
		private void SortGridData( StatisticsActivityUsersActivityCollection list, string sortField, bool asc )
		{
			StatisticsActivityUsersActivityCollection.UsersActivityAppFields field;

			switch( sortField )
			{
				case "User":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.User;
					break;
				case "On":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.On;
					break;
				case "Active":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.Active;
					break;
				case "Online":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.Online;
					break;
				case "Overtime":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.Overtime;
					break;
				case "Idle":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.Idle;
					break;
				case "Activity":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.Activity;
					break;
				case "ActiveAv":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.ActiveAv;
					break;
				case "IdleAv":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.IdleAv;
					break;
				case "OnlineAv":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.OnlineAv;
					break;
				case "OvertimeAv":
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.OvertimeAv;
					break;
				default:
					field = StatisticsActivityUsersActivityCollection.UsersActivityAppFields.User;
					break;
			}

			list.Sort( field, asc );
		}

		/// <summary>
		/// Only the field changes here; the direction comes from SortAscending as it already
		/// stands.
		/// </summary>
		private void dtgApp_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			SortField = e.SortExpression;
			Refresh();
		}

		/// <summary>
		/// Does the same work as btnPrint_Click, for the text button.
		/// </summary>
		private void btnPrintVer_Click(object sender, System.EventArgs e)
		{
			Session["CDateStart"] = GetPeriodStartDate();
			Session["CDateEnd"]	  = GetPeriodEndDate();

			this.RegisterStartupScript( "1", "<script>window.open('.\\\\Print\\\\users.aspx','_blank','width=700,height=750,status=no,resizable=yes, toolbar=no, titlebar=no, scrollbars=yes')</script>" );
		}
	}
}
