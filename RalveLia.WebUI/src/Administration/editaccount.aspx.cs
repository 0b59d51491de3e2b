/*
 * Edits one existing account, whose login arrives as the "u" query value. On the first request the
 * form is filled from GetUserAccount, a random GUID is placed in both password boxes and in view
 * state, and the employee list or the department tree is shown according to the stored rights
 * number. On postbacks the typed passwords are written back into the boxes' value attributes so
 * they survive re-rendering. rblRights_SelectedIndexChanged toggles the two panels.
 * btnSaveUser_Click builds a UserData object, keeps the old password when the GUID comes back
 * unchanged, derives RightsUsers from the chosen role and saves through UserAccounts.
 */
namespace RalveLia.WebUI.Administration
{
	using System;
	using BusinessFacade.Administration;
    using System.Web.UI.WebControls;
	using System.Web.Security;
    using Common.Data;
    using SystemFramework;
    using System.Xml;
    using obout_ASPTreeView_2_NET;
    using BusinessFacade.Statistics;
    
	/// <summary>
	/// Summary description for editaccount.
	/// </summary>
	public class editaccount : System.Web.UI.Page
    {
        /// <summary>
        /// Account facade used to load the edited account and to save it.
        /// </summary>
        private UserAccounts userAccounts = new UserAccounts();
        /// <summary>
        /// Tree control used only by FillManagerList to render the checkable group tree into the
        /// TreeView literal.
        /// </summary>
        private Tree oTree = new Tree();
        public String strPageHeader = "Administrative User Accounts";

        protected System.Web.UI.WebControls.ImageButton btnCancel;
        protected System.Web.UI.WebControls.TextBox txtConfirmPassword;
        protected System.Web.UI.WebControls.TextBox txtLogin;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        protected System.Web.UI.WebControls.CheckBox chkEnabled;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPassword;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorConfirm;
        protected System.Web.UI.WebControls.ImageButton btnSave;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummaryCreate;
        protected System.Web.UI.WebControls.LinkButton btnLogout;
        protected System.Web.UI.WebControls.Button btnCancelUser;

        protected System.Web.UI.WebControls.Label lblLogin;
        protected System.Web.UI.WebControls.Label lblActive;
        protected System.Web.UI.WebControls.Label lblDescription;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.Label lblPassword2;
        protected System.Web.UI.WebControls.Label lblPassword;
        protected System.Web.UI.WebControls.ListBox lstUsers;
        protected System.Web.UI.WebControls.Label lblUserRoleEmployee;
        protected System.Web.UI.WebControls.Panel pnlEmployee;
        protected System.Web.UI.WebControls.Literal TreeView;
        protected System.Web.UI.WebControls.Label lblUserRoleManager;
        protected System.Web.UI.WebControls.Panel pnlManager;
        protected System.Web.UI.WebControls.Panel pnlUserRole;
        protected System.Web.UI.WebControls.RadioButtonList rblRights;
        protected System.Web.UI.WebControls.Label lblRights;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenSend;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSaveUser;

        private void Page_Load(object sender, System.EventArgs e)
        {
            Session["CPage"] = "AdministrativeUserAccounts";
            // This page checks for a session before translating anything.
            if (Session["CRights"] == null)
            {
                Session.Abandon();
                FormsAuthentication.SignOut();
                Response.Redirect("../default.aspx");
                return;
            }

            try
            {
                //select language   
                Translator t = Translator.CreateTranslator();
                // btnSaveUser is an HtmlInputButton, so its caption goes in Value rather than
                // Text.
                this.btnSaveUser.Value = t["BTN_SAVE_CHANGES"];
                btnCancelUser.Text = t["BTN_CANCEL"];
                lblActive.Text = t["LBL_ACTIVE"];
                lblDescription.Text = t["LBL_DESCRIPTION"];
                lblLogin.Text = t["LBL_LOGIN"];
                lblName.Text = t["LBL_NAME"];
                lblPassword.Text = t["LBL_PASSWORD"];
                lblPassword2.Text = t["LBL_CONFIRM_PASSWORD"];
                lblRights.Text = t["LBL_RIGHTS"];
                ValidationSummaryCreate.HeaderText = t["LBL_VAL_SUM_SAVE"];
                btnLogout.Text = t["BTN_LOGOUT"];

                //strings used in html code
                strPageHeader = t["HDR_ADMINISTRATIVE_USERS_ACCOUNTS"];
                // Captions are assigned by item position, not by item value, so the list's item
                // order must stay admin, manager, employee.
                rblRights.Items[0].Text = t["RBL_USER_RIGHTS_ADMIN"];
                rblRights.Items[1].Text = t["RBL_USER_RIGHTS_MANAGER"];
                rblRights.Items[2].Text = t["RBL_USER_RIGHTS_EMPLOYEE"];

                //strings used in for managed users and stuff
                lblUserRoleEmployee.Text = t["LBL_USER_RIGHTS_EMPLOYEE"];
                lblUserRoleManager.Text = t["LBL_USER_RIGHTS_MANAGER"];
            }
            catch { }

            
            if (Session["CRights"] == null || Session["CRights"].ToString() != UserRights.Admin.ToString())
            {//not administrator
                Response.Redirect("norights.aspx");
            }


            if (!this.Page.IsPostBack)
            {
                // Without "u" the user is sent back to the list; Response.Redirect ends the
                // response by default, so the lookup below does not run.
                if (Request.QueryString["u"] == null)
                {
                    Response.Redirect("accounts.aspx");
                }

                // The employee list is loaded once; both role panels start hidden until the stored
                // rights select one.
                FillEmployeeList();
                pnlEmployee.Visible = false;
                pnlManager.Visible = false;

                // Loads the stored account by the login from the query string.
                UserData u = userAccounts.GetUserAccount(Request.QueryString["u"].ToString());
                txtLogin.Text = u.Login;
                txtName.Text = u.Name;
                txtDescription.Text = u.Description;
                chkEnabled.Checked = u.Enabled;

                // a stand-in for the stored password: sent back unchanged, it keeps the password
                string strUnchanged = Guid.NewGuid().ToString("N");
                // The GUID is written as the value attribute of both boxes, so a user who leaves
                // them alone posts it back unchanged.
                txtPassword.Attributes.Add("value", strUnchanged);
                txtConfirmPassword.Attributes.Add("value", strUnchanged);
                // Keeping the GUID in view state lets the save handler compare against the same
                // value; each first request makes a new one.
                ViewState["OldPass"] = strUnchanged;

                // The rights number is cast to int and then to text, e.g. a stored 2 becomes "2",
                // which selects that list item and picks the case below.
                rblRights.SelectedValue = ((int)u.Rights).ToString();
                switch (((int)u.Rights).ToString())
                {
                    case "0"://admin
                        FillManagerList(string.Empty);
                        break;
                    case "1"://user
                        // For this role RightsUsers holds a single value, which becomes the
                        // selected employee.
                        lstUsers.SelectedValue = u.RightsUsers;
                        FillManagerList(string.Empty);
                        pnlEmployee.Visible = true;
                        break;
                    case "2"://manager
                        // Only the manager case passes the stored RightsUsers into the tree; the
                        // other roles build it from an empty string.
                        FillManagerList(u.RightsUsers);
                        pnlManager.Visible = true;
                        break;
                }
            }
            else
            {
                // Whatever was typed, including the unchanged GUID, is copied into view state and
                // set back as the value attribute, so the password boxes keep their text after a
                // postback such as a role change.
                ViewState["Pwd"] = txtPassword.Text;
                txtPassword.Attributes.Add("value", ViewState["Pwd"].ToString());
                ViewState["CPwd"] = txtConfirmPassword.Text;
                txtConfirmPassword.Attributes.Add("value", ViewState["CPwd"].ToString());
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
            this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
            this.btnCancelUser.Click += new System.EventHandler(this.btnCancelUser_Click);
            this.rblRights.SelectedIndexChanged += new System.EventHandler(this.rblRights_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void FillEmployeeList()
        {
            // Binds every user returned by LogManager.GetAllUsers; display and value fields come
            // from the list's markup settings.
            LogManager m=new LogManager();
            lstUsers.DataSource = m.GetAllUsers();
            lstUsers.DataBind();
        }

        /// <summary>
        /// Builds the group tree from the XML document returned for strRights, with drag-and-drop
        /// and node editing turned off, and writes its HTML into the TreeView literal.
        /// </summary>
        private void FillManagerList(string strRights)
        {
            Groups g = new Groups();

            XmlDocument treeMng = g.GetAllGroupsCheckable(strRights);
            oTree.XML_LoadFromString(treeMng.InnerXml);
            oTree.FolderIcons = "../images/treeview";
            oTree.FolderStyle = "../images/treeview/classic";
            oTree.Width = "225px";
            oTree.DragAndDropEnable = false;
            oTree.EditNodeEnable = false;
            TreeView.Text = oTree.HTML();
        }

        /// <summary>
        /// Nothing in InitializeComponent wires this handler, and it does nothing while validation
        /// fails.
        /// </summary>
        protected void btnSaveUser_Click(object sender, System.EventArgs e)
        {

            // With the page's validators failing, no account is built or saved and the form
            // re-renders with its validation summary.
            if (this.Page.IsValid)
            {
                // Instantiate a UserData object and assign values from the Web form.
                UserData u = new UserData();
                u.Login = txtLogin.Text;
                u.Name = txtName.Text;
                u.Description = txtDescription.Text;
                u.Rights = (UserRights)int.Parse(rblRights.SelectedValue);
                u.Enabled = chkEnabled.Checked;


                // If the posted password still equals the GUID, Password is set to an empty
                // string; any other text, e.g. a newly typed "abc", is sent as the new password.
                if (ViewState["OldPass"].ToString() != txtPassword.Text)
                {
                    u.Password = txtPassword.Text;
                }
                else
                {
                    u.Password = string.Empty;
                }

                // RightsUsers follows the chosen role: "ALL" for admin, the selected list value
                // for a user, and for a manager the hidden field with every "chk_" removed, e.g.
                // "chk_4,chk_9" becomes "4,9".
                switch (rblRights.SelectedValue)
                {
                    case "0"://Admin
                        u.RightsUsers = "ALL";
                        break;
                    case "1"://User
                        u.RightsUsers = lstUsers.SelectedValue;
                        break;
                    case "2"://Manager
                        u.RightsUsers = hiddenSend.Value.Replace("chk_", "");
                        break;
                }

                try   // update the user account and return to the accounts.aspx page
                {
                    // Only ApplicationException is caught: its message is traced and shown in an
                    // alert, and the return keeps the user on the form; other exceptions
                    // propagate.
                    userAccounts.UpdateUserAccount(u);
                }
                catch (ApplicationException ex)
                {
                    Trace.Warn(ex.Message);
                    Page.RegisterStartupScript("1", "<script>window.alert('" + ex.Message + "')</script>");
                    return;
                }


                // Reached only after a successful update.
                Response.Redirect("accounts.aspx");
            }
        }

        private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("accounts.aspx");
        }

        private void btnLogout_Click(object sender, System.EventArgs e)
        {
            Session.Abandon();
            FormsAuthentication.SignOut();
            Response.Redirect("../default.aspx");
        }

        private void btnCancelUser_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("accounts.aspx");
        }

        /// <summary>
        /// Both panels are hidden first, then "2" shows the manager tree and "1" the employee list;
        /// "0" and any other value leave both hidden.
        /// </summary>
        private void rblRights_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            pnlManager.Visible = false;
            pnlEmployee.Visible = false;
            switch (rblRights.SelectedValue)
            {
                case "0":
                    break;
                case "2":
                    pnlManager.Visible = true;
                    break;
                case "1":
                    pnlEmployee.Visible = true;
                    break;
            }
        }
    }
}
