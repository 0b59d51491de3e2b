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
	/// Page for Internet activity report.
	/// </summary>
	public class ieactivity : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.HyperLink PrintButton;
		protected System.Web.UI.WebControls.Label LabelChartType;
		protected System.Web.UI.WebControls.Label lblTimePeriod;
		protected System.Web.UI.WebControls.DataGrid DataGridPrint;
		protected System.Web.UI.WebControls.Label lblUser;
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
			this.DataGridPrint.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGridPrint_ItemDataBound);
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
				try
				{
					translator = Translator.CreateTranslator();
					this.lblTimePeriod.Text = translator["LBL_TIME_PERIOD"];
					this.DataGridPrint.Columns[0].HeaderText = translator["DTG_HEADER_WWW"];
					this.DataGridPrint.Columns[1].HeaderText = translator["DTG_HEADER_TIME"];
					this.LabelChartType.Text = translator["RPT_INTERNET_ACTIVITY"];
					// CChkOvertime must hold a boolean. Here a failure only loses the labels, but
					// BindGrid casts it again with no catch.
					if ((bool)Session["CChkOvertime"])
					{
						this.LabelChartType.Text += translator["LBL_RPT_ONLY_OWERTIME"];
					}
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
				this.lblUser.Text = this.lblUser.Text + Session["CUserName"];
				this.SortField = StatisticsActivityAppCollection.ActivityAppFields.Value.ToString();
				// The report opens with the longest browsing time first. This is set after
				// SortField, because the setter may have flipped the direction.
				this.SortAscending = false;
				BindGrid();
			}
		}
		
		/// <summary>
		/// Fills the datagrid with data selected from the database, using procedure from businessFacade
		/// </summary>
		private void BindGrid()
		{
			StatisticsActivityAppCollection lst;
			// In overtime mode, the working-hour bounds are also passed, so CWorkStart and
			// CWorkEnd must hold integer text.
			if ((bool)Session["CChkOvertime"])
			{
				lst = logManager.GetActivityIEActivityList((DateTime)Session["CDateStart"], (DateTime)Session["CDateEnd"],
					Session["CUserName"].ToString(),bool.Parse(Session["CISat"].ToString()), bool.Parse(Session["CISun"].ToString()),
					int.Parse(Session["CWorkStart"].ToString()),int.Parse(Session["CWorkEnd"].ToString()));
			}
			else
			{
				lst = logManager.GetActivityIEActivityList((DateTime)Session["CDateStart"], (DateTime)Session["CDateEnd"],
					Session["CUserName"].ToString(),bool.Parse(Session["CISat"].ToString()), bool.Parse(Session["CISun"].ToString()));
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
		private void SortGridData(StatisticsActivityAppCollection list, string sortField, bool asc)
		{
			// An unrecognised sort expression sorts by time value.
			StatisticsActivityAppCollection.ActivityAppFields fieldToSort = StatisticsActivityAppCollection.ActivityAppFields.Value;
			switch (sortField)
			{
				case "Name": fieldToSort = StatisticsActivityAppCollection.ActivityAppFields.Name; break;
				case "Value": fieldToSort = StatisticsActivityAppCollection.ActivityAppFields.Value; break;
			}
			list.Sort(fieldToSort, asc);
		}

		/// <summary>
		/// Handles the sort event
		/// re-binds the grid
		/// </summary>
		private void DataGridPrint_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Clicking the current column reverses the direction through the SortField setter.
			SortField = e.SortExpression;
			BindGrid();
		}

		/// <summary>
		/// Handles the ItemDataBound event
		/// </summary>
		private void DataGridPrint_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows are trimmed, and the header and footer text stays intact.
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer )
			{
				//trim the characters
				e.Item.Cells[0].Width = new Unit("450");
				string s = e.Item.Cells[0].Text;
				// Keeps the first 80 characters and appends "...". A 120-character address is
				// shown as 83 characters.
				if (s.Length > Common.Constants.IEACTIVITY_URL_CHAR_NO_PRINT)
					e.Item.Cells[0].Text = s.Remove(Common.Constants.IEACTIVITY_URL_CHAR_NO_PRINT, s.Length-Common.Constants.IEACTIVITY_URL_CHAR_NO_PRINT) + "...";
			}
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
