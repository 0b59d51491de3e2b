/*
 * Fills the header labels of the statistics pages with translated texts on each load, marks the
 * entry named by the session value "CPage" with a coloured font, and picks the help page link for
 * that entry. The Romanian help file is chosen only when the translator language is exactly
 * "ROMANIAN"; every other language gets the plain file. If anything in the lookup throws, all
 * eight labels fall back to fixed English texts.
 */
namespace RalveLia.WebUI.UI.UserControls
{
	using System;
	using System.Web.UI;
	using SystemFramework;


	/// <summary>
	///		Summary description for HeaderStatistics.
	/// </summary>
	public class HeaderStatistics : UserControl
	{
		/// <summary>
		/// Each field holds the text for one header entry; the current page's entry also carries
		/// the font markup.
		/// </summary>
		public string strOverview;
		public string strOvertime;
		public string strAttendance;
		public string strDaySummary;
		public string strProgramRuntime;
		public string strDocumentMonitoring;
		public string strInternetActivity;
		public string strUsersActivity;
		/// <summary>
		/// Stays null when "CPage" is missing or matches no case, and the catch block does not
		/// reset it.
		/// </summary>
		public string strHelpPage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// The translator is created on each load; a failure here also sends control to the
				// English fallback.
				Translator translator = Translator.CreateTranslator();

				strOverview = translator["HDR_OVERVIEW"];
				strOvertime = translator["HDR_OVERTIME"];
				strAttendance = translator["HDR_ATTENDANCE"];
				strDaySummary = translator["HDR_DAY_SUMMARY"];
				strProgramRuntime = translator["HDR_PROGRAM_RUNTIME"];
				strDocumentMonitoring = translator["HDR_DOCUMENT_MONITORING"];
				strInternetActivity = translator["HDR_INTERNET_ACTIVITY"];
				strUsersActivity = translator["HDR_USERS_ACTIVITY"];

				// The session value is matched exactly and case-sensitively; for example
				// "Overtime" with language "ROMANIAN" gives strOvertime wrapped in font color
				// #993300 and strHelpPage "/overtime_ro.htm".
				if (Session["CPage"] != null)
					switch(Session["CPage"].ToString())
					{
						case "Overview":
							strOverview = "<font color='#993300'>" + translator["HDR_OVERVIEW"] + "</font>";
							
							if (Translator.GetLanguage() == "ROMANIAN")
								strHelpPage = "/overview_ro.htm";
							else
								strHelpPage = "/overview.htm";
							
							break;
						case "Overtime":
							strOvertime = "<font color='#993300'>" + translator["HDR_OVERTIME"] + "</font>";
							
							if (Translator.GetLanguage() == "ROMANIAN")
								strHelpPage = "/overtime_ro.htm";
							else
								strHelpPage = "/overtime.htm";

							break;
						case "Attendance":
							strAttendance = "<font color='#993300'>" + translator["HDR_ATTENDANCE"] + "</font>";

							if (Translator.GetLanguage() == "ROMANIAN")
								strHelpPage = "/attendance_ro.htm";
							else
								strHelpPage = "/attendance.htm";

							break;
						case "DaySummary":
							strDaySummary = "<font color='#993300'>" + translator["HDR_DAY_SUMMARY"] + "</font>";
							
							if (Translator.GetLanguage() == "ROMANIAN")
								strHelpPage = "/daysummary_ro.htm";
							else
								strHelpPage = "/daysummary.htm";

							break;
						case "ProgramRuntime":
							strProgramRuntime = "<font color='#993300'>" + translator["HDR_PROGRAM_RUNTIME"] + "</font>";
							
							if (Translator.GetLanguage() == "ROMANIAN")
								strHelpPage = "/runtime_ro.htm";
							else
								strHelpPage = "/runtime.htm";

							break;
						case "DocumentMonitoring":
							strDocumentMonitoring = "<font color='#993300'>" + translator["HDR_DOCUMENT_MONITORING"] + "</font>";
							
							if (Translator.GetLanguage() == "ROMANIAN")
								strHelpPage = "/doc_ro.htm";
							else
								strHelpPage = "/doc.htm";
							
							break;
						case "InternetActivity":
							strInternetActivity = "<font color='#993300'>" + translator["HDR_INTERNET_ACTIVITY"] + "</font>";
							
							if (Translator.GetLanguage() == "ROMANIAN")
								strHelpPage = "/internet_ro.htm";
							else
								strHelpPage = "/internet.htm";

							break;
						case "UsersActivity":
							strUsersActivity = "<font color='#993300'>" + translator["HDR_USERS_ACTIVITY"] + "</font>";

							if (Translator.GetLanguage() == "ROMANIAN")
								strHelpPage = "/users_ro.htm";
							else
								strHelpPage = "/users.htm";
							
							break;
					}
			}
			catch 
			{
				// Overwrites all eight labels, so a highlight set before the failure is lost and
				// texts already translated are replaced by English.
				strOverview = "Overview";
				strOvertime = "Overtime";
				strAttendance = "Attendance";
				strDaySummary = "Day Summary";
				strProgramRuntime = "Program Runtime";
				strDocumentMonitoring = "Document Monitoring";
				strInternetActivity = "Internet Activity";
				strUsersActivity = "Users Activity";
			}
		}

		#region Web Form Designer generated code

		/// <summary>
		/// InitializeComponent runs before base.OnInit so that Page_Load is attached to the Load
		/// event before that event is raised.
		/// </summary>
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
