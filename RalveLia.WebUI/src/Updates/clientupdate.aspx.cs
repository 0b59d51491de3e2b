using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace RalveLia.WebUI.Updates
{
	/// <summary>
	/// Summary description for clientupdate.
	/// </summary>
	public class clientupdate : System.Web.UI.Page
	{
		/// <summary>
		/// Writes only the version string of SystemRestore.exe in this folder, or an empty body
		/// when the file is absent, so callers can compare versions.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if( File.Exists( Server.MapPath("SystemRestore.exe") ) )
			{
				Response.Write( FileVersionInfo.GetVersionInfo( Server.MapPath("SystemRestore.exe") ).FileVersion );
			}
			else
			{
				Response.Write( "" );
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
