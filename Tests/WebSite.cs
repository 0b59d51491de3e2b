using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A temporary copy of the built site, with the test-only login page, served by the start
	/// script on free loopback ports; both servers are stopped by pid at the end.
	/// </summary>
	public class WebSite : IDisposable
	{
		public readonly string Root = Path.Combine(Path.GetTempPath(), "ralvelia-site-" + Guid.NewGuid().ToString("N"));
		public readonly int Port = FreePort();
		private readonly string pidFile;
		private readonly Process script;

		public WebSite()
		{
			Copy(Path.Combine(TestSite.Root, "RalveLia.WebUI", "src"), Root);
			File.Copy(Path.Combine(TestSite.Root, "Tests", "web", "testlogin.aspx"), Path.Combine(Root, "testlogin.aspx"));
			string config = Path.Combine(Root, "web.config");
			File.WriteAllText(config, File.ReadAllText(config).Replace("</configuration>",
				"<location path=\"testlogin.aspx\"><system.web><authorization><allow users=\"*\" /></authorization></system.web></location></configuration>"));
			TestLogs.WriteAll(LogDirectory);
			pidFile = Path.Combine(Root, "App_Data", "pids");
			ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(TestSite.Root, "run.sh"));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = start.RedirectStandardError = true;
			start.EnvironmentVariables["PORT"] = Port.ToString();
			start.EnvironmentVariables["FASTCGI_PORT"] = FreePort().ToString();
			start.EnvironmentVariables["WEBROOT"] = Root;
			start.EnvironmentVariables["PIDFILE"] = pidFile;
			script = Process.Start(start);
			script.OutputDataReceived += (s, e) => { };
			script.ErrorDataReceived += (s, e) => { };
			script.BeginOutputReadLine();
			script.BeginErrorReadLine();
			for (int i = 0; i < 120; i++)
			{
				try
				{
					if (new Client(this).Get("login.aspx").StatusCode == HttpStatusCode.OK)
					{
						return;
					}
				}
				catch (WebException)
				{
				}
				Thread.Sleep(1000);
			}
			throw new Exception("the site did not start");
		}

		public string LogDirectory
		{
			get { return Path.Combine(Root, "App_Data", "Logs"); }
		}

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
			{
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			}
			foreach (string dir in Directory.GetDirectories(from))
			{
				if (Path.GetFileName(dir) != "obj")
				{
					Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
				}
			}
		}

		public void Dispose()
		{
			if (File.Exists(pidFile))
			{
				foreach (string pid in File.ReadAllText(pidFile).Split(new char[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries))
				{
					Process.Start("kill", pid).WaitForExit();
				}
			}
			Process.Start("kill", script.Id.ToString()).WaitForExit();
			script.WaitForExit(10000);
			Directory.Delete(Root, true);
		}
	}

	/// <summary>
	/// One browser: keeps the cookies, follows no redirect.
	/// </summary>
	public class Client
	{
		private readonly WebSite site;
		private readonly CookieContainer cookies = new CookieContainer();

		public Client(WebSite site)
		{
			this.site = site;
		}

		/// <summary>
		/// Logs in through the test-only page, as login.aspx does after the licence check.
		/// </summary>
		public Client Login(string login, string password)
		{
			Assert.Equal("ok", Get("testlogin.aspx?u=" + login + "&p=" + password).Body.Trim());
			return this;
		}

		public Response Get(string path)
		{
			return Send(path, null);
		}

		/// <summary>
		/// Posts the page back as its form would: the hidden fields of the page's last answer,
		/// the control that raised the event and the given fields ("name", "value", ...), among
		/// them __EVENTARGUMENT when the event has one.
		/// </summary>
		public Response PostBack(string path, Response page, string eventTarget, params string[] fields)
		{
			StringBuilder form = new StringBuilder("__EVENTTARGET=" + Uri.EscapeDataString(eventTarget));
			foreach (System.Text.RegularExpressions.Match hidden in System.Text.RegularExpressions.Regex.Matches(page.Body,
				"<input type=\"hidden\" name=\"(__VIEWSTATE\\w*|__EVENTVALIDATION)\" id=\"\\w*\" value=\"([^\"]*)\""))
			{
				form.Append("&" + hidden.Groups[1].Value + "=" + Uri.EscapeDataString(hidden.Groups[2].Value));
			}
			for (int i = 0; i < fields.Length; i += 2)
			{
				form.Append("&" + Uri.EscapeDataString(fields[i]) + "=" + Uri.EscapeDataString(fields[i + 1]));
			}
			return Send(path, form.ToString());
		}

		private Response Send(string path, string form)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + site.Port + "/" + path);
			request.CookieContainer = cookies;
			request.AllowAutoRedirect = false;
			request.Timeout = 120000;
			if (form != null)
			{
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				byte[] data = Encoding.UTF8.GetBytes(form);
				request.GetRequestStream().Write(data, 0, data.Length);
			}
			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException exp)
			{
				if (exp.Response == null)
				{
					throw;
				}
				response = (HttpWebResponse)exp.Response;
			}
			using (response)
			{
				return new Response(response.StatusCode, response.Headers["Location"], new StreamReader(response.GetResponseStream()).ReadToEnd());
			}
		}
	}

	public class Response
	{
		public readonly HttpStatusCode StatusCode;
		public readonly string Location;
		public readonly string Body;

		public Response(HttpStatusCode statusCode, string location, string body)
		{
			StatusCode = statusCode;
			Location = location;
			Body = body;
		}
	}

	[CollectionDefinition("web")]
	public class WebCollection : ICollectionFixture<WebSite>
	{
	}
}
