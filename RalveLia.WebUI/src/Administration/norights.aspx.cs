namespace RalveLia.WebUI.Administration
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for norights.
	/// </summary>
	public class norights : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblNoRights;
		protected System.Web.UI.WebControls.LinkButton btnLogout;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// adapt the messages to the client language
			try
			{
				SystemFramework.Translator translator = SystemFramework.Translator.CreateTranslator();

				this.lblNoRights.Text = translator["LBL_NO_RIGHTS"];
				this.btnLogout.Text = translator["BTN_LOGOUT"];
			}
			catch
			{}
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			Session.Abandon();
			System.Web.Security.FormsAuthentication.SignOut();
			Response.Redirect("../default.aspx");
		}
	}
}
