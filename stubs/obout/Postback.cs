// Stand-in for the commercial obout callback control (OboutInc.Postback.Postback), which no
// registry here serves: a call from the page's script, pb_post(event, data), is sent as a GET of
// the same page with the fields __pbEvent and __pbData, which this control reads back.
using System.Web.UI;

namespace OboutInc.Postback
{
	public class Postback : Control
	{
		public bool IsPostback
		{
			get { return Page.Request.QueryString["__pbEvent"] != null; }
		}

		public string Event
		{
			get { return Page.Request.QueryString["__pbEvent"]; }
		}

		public string Data
		{
			get { return Page.Request.QueryString["__pbData"]; }
		}

		/// <summary>
		/// Writes the script function pb_post(event, data, done); done runs when the page answered.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<script type='text/javascript'>function pb_post(ev, data, done) { var x = new XMLHttpRequest(); "
				+ "x.open('GET', location.pathname + '?__pbEvent=' + encodeURIComponent(ev) + '&__pbData=' + encodeURIComponent(data), true); "
				+ "x.onreadystatechange = function() { if (x.readyState == 4 && done) done(); }; x.send(null); }</script>");
		}
	}
}
