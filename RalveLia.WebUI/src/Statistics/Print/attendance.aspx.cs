using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SystemFramework;
using Common.Data;


namespace RalveLia.WebUI.Statistics.Print
{
	/// <summary>
	/// Page for Attendance report.
	/// </summary>
	public class attendance : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.HyperLink PrintButton;
		protected System.Web.UI.WebControls.Label LabelChartType;
		protected System.Web.UI.WebControls.Label lblUser;
		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.DataGrid DataGridPrint;
		BusinessFacade.Statistics.LogManager logManager = new BusinessFacade.Statistics.LogManager();

		#region Web Form Designer generated code
		/// <summary>
		/// Raises the Init event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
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
			this.DataGridPrint.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.DataGridPrint_SortCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// If its is not a PostBack fills the dataGrid with delivered data
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Setup runs only on the first request. Sorting postbacks rely on ViewState for the
			// sort field and direction.
			if (!Page.IsPostBack)
			{
				Translator translator;
				// Translation failures are swallowed, and the designer's default header and label
				// texts remain.
				try
				{
					translator = Translator.CreateTranslator();
					this.lblTimePeriod.Text = translator["LBL_TIME_PERIOD"];
					this.DataGridPrint.Columns[0].HeaderText = translator["DTG_HEADER_USER"];
					this.DataGridPrint.Columns[1].HeaderText = translator["DTG_HEADER_DATE"];
					this.DataGridPrint.Columns[2].HeaderText = translator["DTG_HEADER_START_WORK"];
					this.DataGridPrint.Columns[3].HeaderText = translator["DTG_HEADER_END_WORK"];
					this.DataGridPrint.Columns[4].HeaderText = translator["DTG_HEADER_TOTAL_WORK"];
					this.DataGridPrint.Columns[5].HeaderText = translator["DTG_HEADER_OVERTIME"];
				
					this.LabelChartType.Text = translator["RPT_ATTENDANCE"];
				}
				catch
				{
				}
				// The flags get defaults here because BindGrid parses them and would throw on
				// null.
				if (Session["CISat"] == null)
				{
					Session["CISat"] = false;
				}
				if (Session["CISun"] == null)
				{
					Session["CISun"] = false;
				}
				this.lblDate.Text = System.DateTime.Now.ToShortDateString();
				this.lblTimePeriod.Text = this.lblTimePeriod.Text + " " + ((System.DateTime)Session["CDateStart"]).ToShortDateString() + " - " + ((System.DateTime)Session["CDateEnd"]).ToShortDateString();
				// A multi-day range is a report for one user, so that user's name is shown and
				// rows are sorted by date. A single day lists all users, so the user label is
				// hidden and rows are sorted by name.
				if (((System.DateTime)Session["CDateStart"]).CompareTo((System.DateTime)Session["CDateEnd"]) != 0)
				{
					this.lblUser.Text = this.lblUser.Text + Session["CUserName"];
					this.SortField = StatisticsAttendanceCollection.AttendanceFields.Date.ToString();
					// The direction is set explicitly after SortField, because the SortField
					// setter may have just toggled it.
					this.SortAscending = true;
				}
				else
				{
					this.lblUser.Visible = false;
					this.SortField = StatisticsAttendanceCollection.AttendanceFields.Name.ToString();
					this.SortAscending = true;
				}
				BindGrid();
			}
		}
		
		/// <summary>
		/// Fills the datagrid with data selected from the database, using procedure from businessFacade
		/// </summary>
		private void BindGrid()
		{
			StatisticsAttendanceCollection lst = null;
			// Without CRightsUsers in the session, no query runs and the grid stays unbound.
			// CWorkStart and CWorkEnd must hold integer text.
			if (Session["CRightsUsers"] != null)
			{
				lst = logManager.GetUsersAttendance((DateTime)Session["CDateStart"], (DateTime)Session["CDateEnd"],
					Session["CUserName"].ToString(), bool.Parse(Session["CISat"].ToString()), bool.Parse(Session["CISun"].ToString()),
					int.Parse(Session["CWorkStart"].ToString()),int.Parse(Session["CWorkEnd"].ToString()),Session["CRightsUsers"].ToString());
			}

			if (lst != null)
			{
				// sort
				SortGridData(lst, SortField, SortAscending);
				// bind
				DataGridPrint.DataSource = lst;
				DataGridPrint.DataBind();
			}
		}

		/// <summary>
		/// Sorts the datagrid in the required order
		/// </summary>
		private void SortGridData(StatisticsAttendanceCollection list, string sortField, bool asc)
		{
			// An unrecognised sort expression sorts by name.
			StatisticsAttendanceCollection.AttendanceFields fieldToSort = StatisticsAttendanceCollection.AttendanceFields.Name;
			switch (sortField)
			{
				case "Name": fieldToSort = StatisticsAttendanceCollection.AttendanceFields.Name; break;
				case "Date": fieldToSort = StatisticsAttendanceCollection.AttendanceFields.Date; break;
				case "BeginHour": fieldToSort = StatisticsAttendanceCollection.AttendanceFields.BeginHour; break;
				case "EndHour": fieldToSort = StatisticsAttendanceCollection.AttendanceFields.EndHour; break;
				case "TotalWork": fieldToSort = StatisticsAttendanceCollection.AttendanceFields.TotalWork; break;
				case "Overtime": fieldToSort = StatisticsAttendanceCollection.AttendanceFields.Overtime; break;
			}
			list.Sort(fieldToSort, asc);
		}

		/// <summary>
		/// Handles the sort event
		/// re-binds the grid
		/// </summary>
		private void DataGridPrint_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Clicking the current column reverses the direction through the SortField setter, and
			// the data is reloaded before sorting.
			SortField = e.SortExpression;
			BindGrid();
		}

		/// <summary>
		/// Handles the ItemDataBound event
		/// </summary>
		private void DataGridPrint_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}
		
		/// <summary>
		/// Gets or sets the current sort field
		/// </summary>
		private string SortField
		{
			get
			{
				object field = ViewState["SortField"];
				if (field == null)
					return (string.Empty);
				return (string)field;
			}

			set
			{
				if (value == SortField)
					SortAscending = !SortAscending;
				ViewState["SortField"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the sort order
		/// </summary>
		private bool SortAscending
		{
			get
			{
				object asc = ViewState["SortAscending"];
				if (asc == null)
					return true;
				return (bool)asc;
			}

			set
			{
				ViewState["SortAscending"] = value;
			}
		}
	}
}
