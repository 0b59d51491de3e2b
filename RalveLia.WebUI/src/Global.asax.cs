namespace RalveLia.WebUI
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using SystemFramework;
	using System.IO;

	/// <summary>
	///		Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		private System.ComponentModel.IContainer components = null;

		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{
			ApplicationConfiguration.OnApplicationStart(Context.Server.MapPath(Context.Request.ApplicationPath));
			Security.SetWriteAccess(ApplicationConfiguration.PathApp);

			Application["pageroot"] = "";

			try 
			{
				string demoreg = Path.Combine(ApplicationConfiguration.LogDirectory, "DemoUser(MachineName)");

				if (Directory.Exists(demoreg))
				{
					string[] logs = Directory.GetFiles(demoreg);
					// The oldest log first, as Windows lists them, so today's copy is never copied onto itself.
					Array.Sort(logs);
					foreach (string newLog in logs)
						if (!Path.GetFileName(newLog).StartsWith("p"))
						{
							File.Copy(newLog, Path.Combine(demoreg, "log_" +
								DateTime.Today.Year.ToString() + "_" +
								DateTime.Today.Month.ToString().PadLeft(2, '0') + "_" +
								DateTime.Today.Day.ToString().PadLeft(2, '0') + ".xml"), true);
							break;
						} // for
				} // if
			} // try
			catch (Exception) 
			{
				// do nothing
			} // catch
		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{
			RegistryXML reg = RegistryXML.CreateRegistry();

			Session.Add("CWorkStart", reg["workstart"]);
			Session.Add("CWorkEnd", reg["workend"]);
			Translator.SetLanguage(reg["language"]);
			Translator.CreateTranslator();
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
			
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
