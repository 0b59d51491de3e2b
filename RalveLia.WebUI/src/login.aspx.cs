/*
 * Shows the login form and signs users in. On each load the labels are translated and the license
 * is checked; a failed or throwing check disables both text boxes and hides the licensee and
 * distributor details, while a valid one shows them. On a button click the password is hashed and
 * looked up with the user name, and an enabled account is signed in with forms authentication and
 * its rights are copied into the session.
 */
namespace RalveLia.WebUI
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;

	using System.Security.Cryptography;

	using System.IO;
	using BusinessFacade.License;
	using BusinessFacade.Administration;
	using SystemFramework;
	using Common.Data;

	/// <summary>
	/// Summary description for Login.
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtUser;
		protected System.Web.UI.WebControls.ImageButton btnLogin;
		protected System.Web.UI.WebControls.Label lblLicensee;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label lblDistributed;
		protected System.Web.UI.WebControls.Image imgLogo;
		protected System.Web.UI.WebControls.Label lblUserName;
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.WebControls.Label lblProvided;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;

		/// <summary>
		/// Replaced on each load by the link that ValidateLicense returns through its out
		/// parameter, whenever that call returns.
		/// </summary>
		protected string strLink = "http://www.vendor.example";
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			/// Show Login interface
			
			Translator translator = Translator.CreateTranslator();

			string customer = string.Empty;
			string licensee = string.Empty;
			string distribute = string.Empty;
			bool dist = false;

			try 
			{
				lblUserName.Text = translator["LBL_LOGIN_USER_NAME"];
				lblPassword.Text = translator["LBL_LOGIN_PASSWORD"];
				lblProvided.Text = translator["LBL_LOGIN_PROVIDED_BY"];
				lblMsg.Text = translator["LBL_LOGIN_MSG_NOT_VALID"];

				// verify license
				if (!LicenseFacade.ValidateLicense(out customer, 
					out licensee, 
					out distribute, 
					out strLink,
					out dist))
				{
					// An empty customer text falls back to the translated license message;
					// otherwise the text returned by the check is shown as the reason.
					if (customer == String.Empty)
					{
						lblMsg.Text = translator["LBL_LOGIN_MSG_LICENSE"];
					}
					else
					{
						lblMsg.Text = customer;
					}
					lblMsg.Visible = true;
					txtPassword.Enabled = false;
					txtUser.Enabled = false;
					lblLicensee.Text = "";
					imgLogo.Visible = false;
					lblDistributed.Visible = false;
				}
				else
				{
					lblMsg.Text = customer;
					lblMsg.Visible = true;
					lblLicensee.Text = licensee;
					lblDistributed.Text = distribute;
					// The logo and distributor label show only when the check reports a
					// distributor; the licensee text is shown either way.
					imgLogo.Visible = dist;
					if (!dist) 
					{
						lblDistributed.Visible = false;
					}
				}
			}
			catch 
			{
				// Any exception, from the translator or the license check, leaves the form in the
				// same locked state as a failed license.
				lblMsg.Text = translator["LBL_LOGIN_MSG_LICENSE"];
				lblMsg.Visible = true;
				txtPassword.Enabled = false;
				txtUser.Enabled = false;
				lblLicensee.Text = "";
				imgLogo.Visible = false;
				lblDistributed.Visible = false;
			}
		}

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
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
			btnLogin.Click += new System.Web.UI.ImageClickEventHandler(this.btnLogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		private void btnLogin_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			/// Verify the authenticity of the user

			/// get the hashing algorithm
			HashAlgorithm hash = SHA1.Create();
			
			// The password is hashed with SHA-1 over its UTF-16 little-endian bytes, so stored
			// hashes must be made the same way; a null result and a disabled account both end in
			// the error branch.
			UserData user = new UserAccounts().GetUserAccount(
				txtUser.Text,
				hash.ComputeHash(System.Text.Encoding.Unicode.GetBytes(txtPassword.Text)));
			
			if (user != null && user.Enabled)
			{
				/// user exists
				
				///save the user and optional redirect to the base page
				FormsAuthentication.RedirectFromLoginPage(user.Login, false);

				/// add the rights to the Session Object
				Session["CRights"] = user.Rights;
				// Admins get the value "ALL" instead of the account's RightsUsers value.
				if (user.Rights == UserRights.Admin)
					Session["CRightsUsers"] = "ALL";
				else
					Session["CRightsUsers"] = user.RightsUsers;
			}
			else
			{
				/// user or password error
				txtPassword.Text = "";
				// A fixed English text, not taken from the translator; the password box is cleared
				// but the user name is kept.
				lblMsg.Text = "Invalid User Name or Password. Please try again.";
				lblMsg.Visible = true;
			}
		}
	}
}
