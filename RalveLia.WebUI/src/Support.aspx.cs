namespace RalveLia.WebUI
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SystemFramework;

	public class support : System.Web.UI.Page
	{
		#region My BEGIN
		
		public string strPageHeader = "Support"; 
		public string strHeader = "Support";
		public string strEmailHeader = "Support"; 
		public string strEmail = "Support";
		public string strPhoneHeader = "Support"; 
		public string strPhone = "Support";
		public string strOnlineHeader = "Support"; 
		public string strOnline = "Support";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			try 
			{
				Translator translator = Translator.CreateTranslator();

				strPageHeader = translator["HDR_SUPPORT"];
				strHeader = translator["LBL_SUPPORT_HEADER"];
				strEmailHeader = translator["LBL_SUPPORT_EMAIL_HEADER"];
				strEmail = translator["LBL_SUPPORT_EMAIL"];
				strPhoneHeader = translator["LBL_SUPPORT_PHONE_HEADER"];
				strPhone = translator["LBL_SUPPORT_PHONE"];
				strOnlineHeader = translator["LBL_SUPPORT_ONLINE_HEADER"];
				strOnline = translator["LBL_SUPPORT_ONLINE"]; 
			}
			catch {}
		}
		#endregion My END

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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
