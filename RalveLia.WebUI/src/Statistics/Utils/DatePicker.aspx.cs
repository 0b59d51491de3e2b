/*
 * A popup date picker page. When the user picks a day, the choice is capped at today and stored in
 * session as the start or end of a range, chosen by the "date" query value, and the range is kept
 * in order. It then writes a script that follows the "field" path through the opener's document,
 * sets that element to the picked date, refreshes the opener and closes the popup.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace RalveLia.WebUI.Statistics.Utils
{
	/// <summary>
	/// Summary description for DatePicker.
	/// </summary>
	public class DatePicker : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Calendar Calendar1;

		private void Page_Load(object sender, System.EventArgs e)
		{}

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
			this.Calendar1.Unload += new System.EventHandler(this.Calendar1_Unload);
			this.Calendar1.SelectionChanged += new System.EventHandler(this.Calendar1_SelectionChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Calendar1_SelectionChanged(object sender, System.EventArgs e)
		{
			// Any value other than "1" updates the end date.
			if(Request.QueryString["date"].ToString()=="1")
			{
				if(Calendar1.SelectedDate.CompareTo(DateTime.Today)>0)
					Session["CDateFrom"] = DateTime.Today;
				else
					Session["CDateFrom"]= Calendar1.SelectedDate;
			}
			else
			{
				if(Calendar1.SelectedDate.CompareTo(DateTime.Today)>0)
					Session["CDateTo"] = DateTime.Today;
				else
					Session["CDateTo"]= Calendar1.SelectedDate;
			}

			// Both session keys must already hold DateTime values for these casts to work.
			// Example: a start of 10 Mar and an end of 5 Mar moves the end to 10 Mar.
			if( ((DateTime) Session["CDateFrom"]).CompareTo( (DateTime)Session["CDateTo"] )>0)
				Session["CDateTo"] = Session["CDateFrom"];
			
			Session["CTimeUD"]="9";

			Response.Write( ("<script>var o = window.opener.document, p = '" 
				+ EncodeJsString(Request.QueryString["field"])
				+ "'.split(/[.\\[\\]]+/); for (var i = 0; i < p.length; i++) { if (p[i]) o = o[p[i]]; } o.value = '" 
				+ Calendar1.SelectedDate.ToShortDateString()
				+ "'; window.opener.refresh(); self.close(); </script>"));
		}

		private static string EncodeJsString(string value)
		{
			if (value == null)
				return String.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (Char.IsLetterOrDigit(c) || c == '.' || c == '_' || c == '[' || c == ']')
					sb.Append(c);
				else
					sb.AppendFormat("\\u{0:x4}", (int)c);
			}
			return sb.ToString();
		}

		private void Calendar1_Unload(object sender, System.EventArgs e)
		{}

	}
}
