/*
 * Supplies the admin header's four menu captions and its help page path as public strings,
 * translated through Translator. The Session value CPage chooses which caption is wrapped in a
 * colored font tag as the current page and which help file is used. The _ro variant is used when
 * the language is ROMANIAN. Any other or missing CPage leaves all captions plain and strHelpPage
 * unset.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using SystemFramework;

namespace RalveLia.WebUI.UI.UserControls
{
	/// <summary>
	///		Summary description for headeradmin.
	/// </summary>
	public class HeaderAdmin : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;

		/// <summary>
		/// Read outside this class; once highlighted, a caption holds HTML markup rather than plain
		/// text.
		/// </summary>
		public string strMonitoredUsers;
		public string strAdministrativeUserAccounts;
		public string strGroupManagement;
		public string strSettings;
		/// <summary>
		/// Root-relative help file path, set only for the four recognized CPage values.
		/// </summary>
		public string strHelpPage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			try
			{
				SystemFramework.Translator oT = Translator.CreateTranslator();

				strMonitoredUsers				= oT[ "HDR_MONITORED_USERS" ];
				strAdministrativeUserAccounts	= oT[ "HDR_ADMINISTRATIVE_USERS_ACCOUNTS" ];
				strSettings						= oT[ "HDR_SETTINGS" ];
				strGroupManagement				= oT[ "HDR_GROUP_MANAGEMENT" ];

				// All plain captions are assigned first, so highlighting overwrites only the
				// current page's caption.
				if( Session["CPage"] != null )
				{
					switch( Session["CPage"].ToString() )
					{
						case "MonitoredUsers":
							strMonitoredUsers					= "<font color='#993300'>" + oT[ "HDR_MONITORED_USERS" ] + "</font>";
							// The check matches the exact string ROMANIAN; every other language
							// gets the unsuffixed help file.
							if( Translator.GetLanguage() == "ROMANIAN" )
							{
								this.strHelpPage = "/musers_ro.htm";
							}
							else
							{
								this.strHelpPage = "/musers.htm";
							}
							break;
						case "AdministrativeUserAccounts":
							strAdministrativeUserAccounts		= "<font color='#993300'>" + oT[ "HDR_ADMINISTRATIVE_USERS_ACCOUNTS" ] + "</font>";
							if( Translator.GetLanguage() == "ROMANIAN" )
							{
								this.strHelpPage = "/accounts_ro.htm";
							}
							else
							{
								this.strHelpPage = "/accounts.htm";
							}
							break;
						case "Settings":
							strSettings							= "<font color='#993300'>" + oT[ "HDR_SETTINGS" ] + "</font>";
							if( Translator.GetLanguage() == "ROMANIAN" )
							{
								this.strHelpPage = "/settings_ro.htm";
							}
							else
							{
								this.strHelpPage = "/settings.htm";
							}
							break;
						case "GroupManagement":
							strGroupManagement					= "<font color='#993300'>" + oT[ "HDR_GROUP_MANAGEMENT" ] + "</font>";
							if( Translator.GetLanguage() == "ROMANIAN" )
							{
								this.strHelpPage = "/groups_ro.htm";
							}
							else
							{
								this.strHelpPage = "/groups.htm";
							}
							break;
					}
				}
			}
			catch
			{
				// If translation fails, labels fall back to English; strHelpPage may stay unset.
				strMonitoredUsers = "Monitored Users";
				strAdministrativeUserAccounts = "Administrative User Accounts";
				strGroupManagement = "Group Management";
				strSettings = "Settings";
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
