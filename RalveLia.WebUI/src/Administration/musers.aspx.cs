/*
 * Lists the users under surveillance in a grid for administrators and lets them empty a user's log
 * or delete the user. Page_Load clears the session user tree and sends a request with no session
 * rights to ../default.aspx after ending the session. It translates labels, sends
 * non-administrators to norights.aspx, and binds the grid through FillDataGrid on first load.
 * ItemDataBound sizes the cells and attaches confirmation prompts built with JsStringEncode.
 * ItemCommand acts on the name and machine read from the clicked row and then rebinds the grid.
 */
namespace RalveLia.WebUI.Administration
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Common.Data;
	using BusinessFacade.Surveillance;

	/// <summary>
	/// Summary description for Monitored_Users.
	/// </summary>
	public class musers : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dtgMonitoredUsers;
		protected System.Web.UI.WebControls.LinkButton btnLogout;
	
		/// <summary>
		/// Reads, empties and deletes surveillance users; shared by FillDataGrid and ItemCommand.
		/// </summary>
		private UserManager userManager = new UserManager();
		/// <summary>
		/// These are public so the markup can print them. Page_Load replaces these defaults with
		/// translated text, and they stay as written if the translator throws.
		/// </summary>
		public string strPageHeader	= "Monitored Users";
		public string strBtnEmptyLog	= "EmptyLog";
		public string strBtnDelete	= "Delete User";
		public string strConfirmDeleteUser = "Are you sure you want to delete ";
		public string strConfirmDeleteLog = "Are you sure you want to delete ";


		private void Page_Load(object sender, System.EventArgs e)
		{
			Session["CUserTree"] = null;
			Session["CPage"] = "MonitoredUsers";


			if(Session["CRights"] == null)
			{
				Session.Abandon();
				System.Web.Security.FormsAuthentication.SignOut();
				// Redirect ends the response here, so nothing below runs for a request without
				// rights.
				Response.Redirect("../default.aspx");
			}

			// adapt the messages to the client language					
			try
			{
				SystemFramework.Translator translator = SystemFramework.Translator.CreateTranslator();
				this.btnLogout.Text = translator["BTN_LOGOUT"];
				this.dtgMonitoredUsers.Columns[0].HeaderText = translator["DTG_HEADER_NAME"];
				this.dtgMonitoredUsers.Columns[1].HeaderText = translator["DTG_HEADER_MACHINE"];
				this.dtgMonitoredUsers.Columns[2].HeaderText = translator["DTG_HEADER_IP_ADDRESS"];
				this.dtgMonitoredUsers.Columns[3].HeaderText = translator["DTG_HEADER_CONNECTIVITY"];
				this.dtgMonitoredUsers.Columns[4].HeaderText = translator["DTG_HEADER_PRECISION"];
				this.dtgMonitoredUsers.Columns[5].HeaderText = translator["DTG_HEADER_LAST_RECORD"];
				this.dtgMonitoredUsers.Columns[6].HeaderText = translator["DTG_HEADER_STATUS"];
				this.dtgMonitoredUsers.Columns[7].HeaderText = translator["DTG_CLIENT_VERSION"];
				strPageHeader = translator["HDR_MONITORED_USERS"];
				strBtnEmptyLog = translator["BTN_EMPTY_LOG"];
				strBtnDelete = translator["BTN_DELETE_USER"];
				strConfirmDeleteUser = translator["MSG_CONFIRM_DELETE_USER"];
				strConfirmDeleteLog = translator["MSG_CONFIRM_DELETE_LOG"];
			}
			catch
			{}

			// instantiate and check if it's an administrator that is logged on
			if(Session["CRights"] == null || Session["CRights"].ToString() != UserRights.Admin.ToString())
			{
				Response.Redirect("norights.aspx");
			}

			// On a postback the rows come back from view state, which lets ItemCommand read the
			// clicked row's cells before the grid is refilled.
			if(!Page.IsPostBack)
			{
				FillDataGrid();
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
		/// required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{   
			this.btnLogout.Click += new EventHandler(this.btnLogout_Click);
			this.dtgMonitoredUsers.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(dtgMonitoredUsers_ItemCommand);
			this.dtgMonitoredUsers.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(dtgMonitoredUsers_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		// Populates the datagrid with the users under surveillance
		private void FillDataGrid()
		{
			// retrieve all the users under surveillance
			SurveillanceUserDataCollection users = userManager.GetAllUsersUnderSurveillance();
			
			// there are no users
			if(users == null)
			{
				// With no collection the grid is left unbound.
				return;
			}

			dtgMonitoredUsers.DataSource = users;
			dtgMonitoredUsers.DataBind();
		}
		
		private void dtgMonitoredUsers_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// This also runs for header and footer rows, so the widths apply to whole columns.
			e.Item.Cells[0].Width = new Unit("255");
			e.Item.Cells[1].Width = new Unit("115");
			e.Item.Cells[2].Width = new Unit("140");
			e.Item.Cells[3].Width = new Unit("130");
			e.Item.Cells[4].Width = new Unit("95");
			e.Item.Cells[5].Width = new Unit("120");
			e.Item.Cells[6].Width = new Unit("95");
 
			if(e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				// The template in cell 8 must hold the empty-log button at control index 1 and the
				// delete button at index 3; any other layout makes these casts fail.
				Button btn = (Button)e.Item.Cells[8].Controls[1];
				btn.Text = strBtnEmptyLog;
				// The user name goes through JsStringEncode because it is placed inside a
				// single-quoted literal in the confirm call.
				btn.Attributes["onclick"] = "javascript: return confirm('" + strConfirmDeleteLog + " " + JsStringEncode(System.Web.UI.DataBinder.Eval(e.Item.DataItem,"UserName")) + " ?');";
				btn = (Button)e.Item.Cells[8].Controls[3];
				btn.Text = strBtnDelete;
				btn.Attributes["onclick"] = "javascript: return confirm('" + strConfirmDeleteUser + " " + JsStringEncode(System.Web.UI.DataBinder.Eval(e.Item.DataItem,"UserName")) + "?');";
			}
		}

		// Escapes a value for use inside a single-quoted JavaScript string literal
		private static string JsStringEncode(object value)
		{
			string s = Convert.ToString(value);
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach(char c in s)
			{
				if(c == '\\' || c == '\'' || c == '"' || c < ' ' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
				{
					sb.AppendFormat("\\u{0:x4}", (int)c);
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		private void dtgMonitoredUsers_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Cell 0 holds the user name and cell 1 the machine; both back-end calls take that
			// pair.
			switch(e.CommandName)
			{
				case "Delete":
					// empty the log of the selected user
					userManager.EmptyUserLog(e.Item.Cells[0].Text, e.Item.Cells[1].Text);
					break;
				case "DeleteUser":
					// delete the user
					userManager.DeleteUser(e.Item.Cells[0].Text, e.Item.Cells[1].Text);
					// Drops the session copy of the user tree so it is not reused with the deleted
					// user still in it.
					Session["CUserTree"] = null;
					//delete the user from the xml
					BusinessFacade.Administration.Groups.DeleteUserFromXMLTree(e.Item.Cells[0].Text + "(" + e.Item.Cells[1].Text + ")");
					break;
			}

			// refresh the datagrid
			FillDataGrid();
		}

		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			Session.Abandon();
			System.Web.Security.FormsAuthentication.SignOut();
			Response.Redirect("../default.aspx");
		}
	}
}
