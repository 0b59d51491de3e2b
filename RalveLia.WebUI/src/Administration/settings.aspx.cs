/*
 * Lets an administrator choose the interface language and the working-hours range, stored as
 * "language", "workstart" and "workend" in the RegistryXML store. Page_Load checks the session,
 * translates labels and, on first load, selects the stored values in the three lists.
 * btnApply_Click writes the selections back, switches the translator language and reloads the
 * page.
 */
namespace RalveLia.WebUI.Administration
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Common.Data;
	using SystemFramework;
	using BusinessFacade.Administration;

	/// <summary>
	/// Summary description for Settings.
	/// </summary>
	public class settings : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.WebControls.Label lblLanguage;
		protected System.Web.UI.WebControls.Button btnApply;
		protected System.Web.UI.WebControls.DropDownList ddlLanguage;
		protected System.Web.UI.WebControls.DropDownList ddlWorkEnd;
		protected System.Web.UI.WebControls.DropDownList ddlWorkStart;
		protected System.Web.UI.WebControls.Label lblToHour;
		protected System.Web.UI.WebControls.Label lblFromHour;
		protected System.Web.UI.WebControls.Label lblWorkHour;
	
		public string strPageHeader			= "Settings";
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			Session["CPage"] = "Settings";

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

				this.btnLogout.Text = translator["BTN_LOGOUT"];
				strPageHeader=translator["HDR_SETTINGS"];
				this.lblLanguage.Text = translator["LBL_LANGUAGE"];
				this.btnApply.Text = translator["BTN_APPLY_CHANGES"];

				// Items 0 and 1 are English and Romanian; only their display text is translated,
				// not their values.
				this.ddlLanguage.Items[0].Text = translator["DDL_LANGUAGE_ENGLISH"];
				this.ddlLanguage.Items[1].Text = translator["DDL_LANGUAGE_ROMANIAN"];

				this.lblWorkHour.Text = translator["LBL_DEFINE_WORKING_HOURS"];
				this.lblToHour.Text = translator["LBL_TO_HOUR"];
				this.lblFromHour.Text = translator["LBL_FROM_HOUR"];

			}
			catch
			{}

			if(!Page.IsPostBack)
			{
				SystemFramework.RegistryXML registry = RegistryXML.CreateRegistry();
				
				// Each stored value must equal an item value in its list, because setting
				// SelectedValue to a value the list lacks throws.
				ddlLanguage.SelectedValue = registry["language"];

				this.ddlWorkStart.SelectedValue = registry["workstart"];
				this.ddlWorkEnd.SelectedValue = registry["workend"];
			}

			// instantiate and check if it's an administrator that is logged on
			if(Session["CRights"] == null || Session["CRights"].ToString() != UserRights.Admin.ToString())
			{
				// This check runs after the lists are filled, but the redirect still ends the
				// request before any click handler runs.
				Response.Redirect("norights.aspx");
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
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			SystemFramework.RegistryXML registry = RegistryXML.CreateRegistry();
			registry["language"] = ddlLanguage.SelectedValue;

			registry["workstart"] = this.ddlWorkStart.SelectedValue;
			registry["workend"] = this.ddlWorkEnd.SelectedValue;

			// Switching the language before the redirect lets the reloaded page come up in the
			// chosen language.
			SystemFramework.Translator.SetLanguage(ddlLanguage.SelectedValue);

			// The redirect makes a fresh GET, so the lists are reselected from the stored values
			// and the labels are translated again.
			Response.Redirect("settings.aspx");
		}

		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			Session.Abandon();
			System.Web.Security.FormsAuthentication.SignOut();
			Response.Redirect("../default.aspx");
		}
	}
}
