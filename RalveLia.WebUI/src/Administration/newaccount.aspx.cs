/*
 * Creates an administrative user account with one of three rights levels and the monitored users
 * it may see. Page_Load checks the session rights and translates labels. On first load it sets
 * defaults and the employee list; on later loads it keeps the typed passwords. It rebuilds the
 * group tree on every request. Changing the rights radio list shows the panel for that level.
 * btnCreateUser_Click builds a UserData from the form, passes it to UserAccounts.AddUserAccount
 * and returns to accounts.aspx on success.
 */
namespace RalveLia.WebUI.Administration
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BusinessFacade.Administration;
	using Common.Data;
	using BusinessFacade.Statistics;

	/// <summary>
	/// Summary description for newaccount.
	/// </summary>
	public class newaccount : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton btnCreate;
		protected System.Web.UI.WebControls.TextBox txtLogin;
		protected System.Web.UI.WebControls.TextBox txtConfirmPassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.CheckBox chkEnabled;
		protected System.Web.UI.WebControls.RadioButtonList rblRights;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorLogin;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorConfirm;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummaryCreate;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnCreateUser;
		protected System.Web.UI.WebControls.Button btnCancelUser;
		protected System.Web.UI.WebControls.Label lblLogin;
		protected System.Web.UI.WebControls.Label lblActive;
		protected System.Web.UI.WebControls.Label lblRights;
		protected System.Web.UI.WebControls.Label lblDescription;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.Label lblPassword2;
		protected System.Web.UI.WebControls.Panel pnlUserRole;
		protected System.Web.UI.WebControls.Panel pnlEmployee;
		protected System.Web.UI.WebControls.ListBox lstUsers;
		protected System.Web.UI.WebControls.Panel pnlManager;
		protected System.Web.UI.WebControls.Label lblUserRoleManager;
		protected System.Web.UI.WebControls.Label lblUserRoleEmployee;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenSend;
		protected System.Web.UI.WebControls.Literal TreeView;

		private UserAccounts userAccounts = new UserAccounts();
		/// <summary>
		/// Its HTML is written into the TreeView literal by FillManagerList.
		/// </summary>
		private obout_ASPTreeView_2_NET.Tree oTree = new obout_ASPTreeView_2_NET.Tree();

		public string strPageHeader	= "Administrative User Accounts";

	

		private void Page_Load(object sender, System.EventArgs e)
		{
			Session["CPage"] = "AdministrativeUserAccounts";

			if(Session["CRights"] == null)
			{
				Session.Abandon();
				System.Web.Security.FormsAuthentication.SignOut();
				Response.Redirect("../default.aspx");
			}

			// adapt the messages to the client language					
			try
			{
				SystemFramework.Translator translator = SystemFramework.Translator.CreateTranslator();
				this.btnCreateUser.Value = translator["BTN_CREATE_USER"];
				this.btnCancelUser.Text = translator["BTN_CANCEL"];
				this.lblActive.Text = translator["LBL_ACTIVE"];
				this.lblDescription.Text = translator["LBL_DESCRIPTION"];
				this.lblLogin.Text = translator["LBL_LOGIN"];
				this.lblName.Text = translator["LBL_NAME"];
				this.lblPassword.Text = translator["LBL_PASSWORD"];
				this.lblPassword2.Text = translator["LBL_CONFIRM_PASSWORD"];
				this.lblRights.Text = translator["LBL_RIGHTS"];
				this.ValidationSummaryCreate.HeaderText = translator["LBL_VAL_SUM_SAVE"];
				this.btnLogout.Text = translator["BTN_LOGOUT"];
				strPageHeader = translator["HDR_ADMINISTRATIVE_USERS_ACCOUNTS"];
				this.rblRights.Items[0].Text = translator["RBL_USER_RIGHTS_ADMIN"];
				this.rblRights.Items[1].Text = translator["RBL_USER_RIGHTS_MANAGER"];
				this.rblRights.Items[2].Text = translator["RBL_USER_RIGHTS_EMPLOYEE"];
				this.lblUserRoleEmployee.Text = translator["LBL_USER_RIGHTS_EMPLOYEE"];
				this.lblUserRoleManager.Text = translator["LBL_USER_RIGHTS_MANAGER"];
			}
			catch
			{}
			
			// instantiate and check if it's an administrator that is logged on
			if(Session["CRights"] == null || Session["CRights"].ToString() != UserRights.Admin.ToString())
			{
				// Unlike the first check, this one also turns away signed-in users whose rights
				// are not Admin.
				Response.Redirect("norights.aspx");
			}

			if(!Page.IsPostBack)
			{
				// Index 0 is the administrator level, which needs neither panel, so both start
				// hidden.
				rblRights.SelectedIndex = 0;
				chkEnabled.Checked = true;
				pnlEmployee.Visible = false;
				pnlManager.Visible = false;
				FillEmployeeList();
			}
			else
			{
				// A password TextBox does not render its text back, so the typed text is copied
				// into its value attribute to keep both fields filled after a postback.
				this.ViewState["Pwd"] = txtPassword.Text;
				txtPassword.Attributes.Add("value",this.ViewState["Pwd"].ToString());
				this.ViewState["CPwd"] = txtConfirmPassword.Text;
				txtConfirmPassword.Attributes.Add("value",this.ViewState["CPwd"].ToString());
			}
			// Called on every request, so the tree HTML is rebuilt from the current groups each
			// time.
			FillManagerList();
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
			this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
			this.rblRights.SelectedIndexChanged += new System.EventHandler(this.rblRights_SelectedIndexChanged);
			this.btnCancelUser.Click += new System.EventHandler(this.btnCancelUser_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void FillEmployeeList()
		{
			LogManager manager = new LogManager();
			// Filled only on first load; later requests rely on the list box's view state for its
			// items and selection.
			this.lstUsers.DataSource = manager.GetAllUsers();
			this.lstUsers.DataBind();
		}

		private void FillManagerList()
		{
			Groups gr = new Groups();
			System.Xml.XmlDocument document = gr.GetAllGroupsCheckable();
			// The tree is loaded from the groups XML string and made read-only, with drag and drop
			// and node editing turned off.
			oTree.XML_LoadFromString (document.InnerXml);
			oTree.FolderIcons = "../images/treeview";
			oTree.FolderStyle = "../images/treeview/classic";
			oTree.Width = "225px";
			oTree.DragAndDropEnable = false;
			oTree.EditNodeEnable = false;
			TreeView.Text = oTree.HTML();
		}

		private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("accounts.aspx");
		}

		private void rblRights_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Both panels are hidden first so only the one for the new level shows; the
			// administrator value "0" leaves both hidden.
			pnlManager.Visible = false;
			pnlEmployee.Visible = false;

			switch(rblRights.SelectedValue)
			{
				case "0" : // Administrator
					break;

				case "2" : // Manager
					pnlManager.Visible = true;
					break;

				case "1" : // User
					pnlEmployee.Visible = true;
					break;			
			}
		}

		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			Session.Abandon();
			System.Web.Security.FormsAuthentication.SignOut();
			Response.Redirect("../default.aspx");
		}

		protected void btnCreateUser_Click(object sender, System.EventArgs e)
		{
			// When the page's validators fail, nothing is saved and the form is shown again.
			if(Page.IsValid)
			{
				UserData userData = new UserData();
				userData.Login = txtLogin.Text;
				userData.Name = txtName.Text;
				userData.Description = txtDescription.Text;
				// The radio values "0", "1" and "2" are cast straight to UserRights, so they must
				// match that enum's numbers.
				userData.Rights = (UserRights)int.Parse(rblRights.SelectedValue);
				userData.Enabled = chkEnabled.Checked;
				userData.Password = txtPassword.Text;

				switch(rblRights.SelectedValue)
				{
					case "0" : //administrator
						userData.RightsUsers = "ALL";
						break;
					case "1" : // employee
						// An employee gets the single value selected in the user list; with
						// nothing selected this is an empty string.
						userData.RightsUsers = lstUsers.SelectedValue;
						break;
					case "2" : // manager
						// Every "chk_" is removed from the hidden field, so a value chk_A becomes
						// A.
						userData.RightsUsers = hiddenSend.Value.Replace("chk_","");
						break;
				}

				try
				{
					userAccounts.AddUserAccount(userData);
				}
				catch(ApplicationException ex)
				{
					// Only an ApplicationException is caught: its message is traced and shown in
					// an alert, and the return keeps the user on the form. Other exceptions
					// propagate.
					Trace.Warn(ex.Message);
					this.Page.RegisterStartupScript("1","<script>window.alert('" + ex.Message + "')</script>");
					return;
				}


				// go back to accounts page
				Response.Redirect("accounts.aspx");
			}
		}

		private void btnCancelUser_Click(object sender, System.EventArgs e)
		{
			// redirect to users list page
			Response.Redirect("accounts.aspx");
		}
	}
}
