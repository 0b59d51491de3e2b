/*
 * Lists the administrative user accounts in a grid and routes the edit, delete and new-account
 * actions. Page_Load translates captions, ends sessions that lack CRights, sends non-admins to
 * norights.aspx and binds the grid on the first request through FillDataGrid. As each row binds,
 * dtgAccounts_ItemDataBound sets column widths, swaps raw active and rights text for translated
 * labels and sets up the row's two buttons. dtgAccounts_ItemCommand then acts on the login in the
 * row's first cell. The button strings are assigned in Page_Load before binding, because
 * ItemDataBound reads them.
 */
namespace RalveLia.WebUI.Administration
{
	using System;
	using BusinessFacade.Administration;
	using System.Web.UI.WebControls;
	using Common.Data;
	using System.Web.Security;
    using SystemFramework;

	/// <summary>
	/// Summary description for accounts.
	/// </summary>
	public class accounts : System.Web.UI.Page
    {
        /// <summary>
        /// Account facade used both to load the grid and to remove an account on Delete.
        /// </summary>
        private UserAccounts userAccounts = new UserAccounts();
        /// <summary>
        /// Public so the page markup can read it; the English default stays if translation fails
        /// first.
        /// </summary>
        public String strPageHeader = "Administrative User Accounts";
        public String strBtnEdit = "Edit";
        public String strBtnDelete = "Delete";
        public String strConfirmDelete = "Are you sure you want to delete account";

        protected System.Web.UI.WebControls.DataGrid dtgAccounts;
        protected System.Web.UI.WebControls.ImageButton btnNewAccount;
        protected System.Web.UI.WebControls.LinkButton btnLogout;
        protected System.Web.UI.WebControls.Button btnSaveUser;
		
  

		private void Page_Load(object sender, System.EventArgs e)
		{
            Session["CPage"] = "AdministrativeUserAccounts";
            // Any exception here is swallowed, so captions assigned before the failure are
            // translated and the rest keep their defaults.
            try
            {
                //select language   
                Translator t = Translator.CreateTranslator();
                btnSaveUser.Text = t["BTN_NEW_ACCOUNT"];
                btnLogout.Text = t["BTN_LOGOUT"];
                // Indexes 0 to 4 take the login, name, description, rights and active headers, so
                // the grid needs at least five columns in that order.
                dtgAccounts.Columns[0].HeaderText = t["DTG_HEADER_LOGIN"];
                dtgAccounts.Columns[1].HeaderText = t["DTG_HEADER_NAME"];
                dtgAccounts.Columns[2].HeaderText = t["DTG_HEADER_DESCRIPTION"];
                dtgAccounts.Columns[3].HeaderText = t["DTG_HEADER_RIGHTS"];
                dtgAccounts.Columns[4].HeaderText = t["DTG_HEADER_ACTIVE"];

                strPageHeader = t["HDR_ADMINISTRATIVE_USERS_ACCOUNTS"];
                strBtnDelete = t["BTN_DELETE"];
                strBtnEdit = t["BTN_EDIT"];
                strConfirmDelete = t["MSG_CONFIRM_DELETE_USER_ACCOUNT"];
            }
            catch { }

            // A session without CRights is ended, the forms authentication ticket cleared and the
            // browser sent to the start page; the return skips the rest of Page_Load.
            if (Session["CRights"] == null)
            {
                Session.Abandon();
                FormsAuthentication.SignOut();
                Response.Redirect("../default.aspx");
                return;
            }

            // Rights are compared as text against the Admin member's ToString, so only a stored
            // value equal to that name passes.
            if (Session["CRights"] == null || Session["CRights"].ToString() != UserRights.Admin.ToString())
            {//not administrator
                Response.Redirect("norights.aspx");
            }


            // The grid binds only on the first request; on postbacks it is rebuilt from view
            // state, which lets ItemCommand find the clicked row, and Delete rebinds it itself.
            if (!this.Page.IsPostBack)
            {
                FillDataGrid();
            }
		}


        private void FillDataGrid()
        {
            UserDataCollection s = userAccounts.GetAllUserAccounts();
            // A null collection leaves the grid unbound, so it renders no rows.
            if (s == null)
            {
                return;
            }
            dtgAccounts.DataSource = s;
            dtgAccounts.DataBind();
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
            this.dtgAccounts.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dtgAccounts_ItemCommand);
            this.dtgAccounts.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgAccounts_ItemDataBound);
            this.btnNewAccount.Click += new System.Web.UI.ImageClickEventHandler(this.btnNewAccount_Click);
            this.btnSaveUser.Click += new System.EventHandler(this.btnSaveUser_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        private void btnNewAccount_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("newaccount.aspx");
        }

        /// <summary>
        /// Runs for every row, header and footer included; widths apply to all of them, while label
        /// and button changes apply only to data rows.
        /// </summary>
        private void dtgAccounts_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            e.Item.Cells[0].Width = new Unit("95");
            e.Item.Cells[1].Width = new Unit("95");
            e.Item.Cells[2].Width = new Unit("180");
            e.Item.Cells[3].Width = new Unit("105");
            e.Item.Cells[4].Width = new Unit("50");

            if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
            {
                Button btnDelete;
                Button btnEditing;

                //show translated messages
                Translator t = SystemFramework.Translator.CreateTranslator();
                // Only the exact text "On" counts as active; anything else, empty included, gets
                // the inactive label.
                if (e.Item.Cells[4].Text == "On")
                {
                    e.Item.Cells[4].Text = t["LBL_ACCOUNTS_ACTIVE_YES"];
                }
                else
                {
                    e.Item.Cells[4].Text = t["LBL_ACCOUNTS_ACTIVE_NO"];
                }

                // Only "User" and "Admin" are replaced; any other rights text is shown as bound.
                switch (e.Item.Cells[3].Text)
                {
                    case "User":
                        e.Item.Cells[3].Text = t["LBL_ACCOUNTS_RIGHTS_EMPLOYEE"];
                        break;
                    case "Admin":
                        e.Item.Cells[3].Text = t["LBL_ACCOUNTS_RIGHTS_ADMIN"];
                        break;
                }

                //buttons
                btnEditing = (Button)(e.Item.Cells[5].Controls[1]);
                btnEditing.Text = strBtnEdit;
                // The template cell's controls at indexes 1 and 3 are cast to Button, so a changed
                // template layout throws here.
                btnDelete = (Button)(e.Item.Cells[5].Controls[3]);
                btnDelete.Text = strBtnDelete;
                // The login is encoded with JavaScriptStringEncode so that a quote inside it
                // cannot end the confirm string; returning false from confirm cancels the
                // postback.
                btnDelete.Attributes["onclick"] = "javascript: return confirm('" + strConfirmDelete + " " + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.UI.DataBinder.Eval(e.Item.DataItem, "Login", "{0}")) + " ?');";
            }
        }

        private void dtgAccounts_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "Edit":
                    // Passes the login from cell 0 as the "u" query value that editaccount.aspx
                    // loads.
                    Response.Redirect("editaccount.aspx?u=" + e.Item.Cells[0].Text);
                    break;
                case "Delete":
                    // Removes the account by the login text in cell 0, then rebinds so the deleted
                    // row disappears.
                    userAccounts.RemoveUserAccount(e.Item.Cells[0].Text);
                    FillDataGrid();
                    break;
            }
        }

        /// <summary>
        /// Ends the session, clears the forms ticket and returns to the start page, the same steps
        /// Page_Load takes when rights are missing.
        /// </summary>
        private void btnLogout_Click(object sender, System.EventArgs e)
        {
            Session.Abandon();
            FormsAuthentication.SignOut();
            Response.Redirect("../default.aspx");
        }

        /// <summary>
        /// Goes to the same page as btnNewAccount.
        /// </summary>
        private void btnSaveUser_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("newaccount.aspx");
        }

	}
}
