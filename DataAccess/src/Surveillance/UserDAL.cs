using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using Common.Data;
using DataAccess.Statistics;
using SystemFramework;

namespace DataAccess.Surveillance
{
	/// <summary>
	/// The monitored users: one log folder "user(machine)" each.
	/// </summary>
	public class UserDAL
	{
		public SurveillanceUserDataCollection GetAllUserUnderSurveillance()
		{
			SurveillanceUserDataCollection users = new SurveillanceUserDataCollection();
			users.AddRange(GetUsersData());
			return users;
		}

		/// <summary>
		/// User and machine split from each folder name; the date and end of the newest log, and
		/// Monitoring when there is a log for today.
		/// </summary>
		public static ArrayList GetUsersData()
		{
			ArrayList users = new ArrayList();
			foreach (string uid in new LogDAL().GetAllUsers())
			{
				int open = uid.LastIndexOf('(');
				SurveillanceUserData user = new SurveillanceUserData(open < 0 ? uid : uid.Substring(0, open),
					open < 0 ? string.Empty : uid.Substring(open + 1).TrimEnd(')'), SurveillanceUserStatus.NotMonitoring);
				user.IPAddress = user.Connectivity = user.Precision = user.ClientVersion = user.LastRecord = string.Empty;
				string[] files = LogDAL.GetLogFiles(uid);
				if (files.Length > 0)
				{
					DayLog newest = LogDAL.LoadLog(files[files.Length - 1]);
					user.LastRecord = Common.Utils.DateTime.GetStringFromDateTime(newest.Day) + " " +
						newest.Root.GetAttribute(Common.Constants.XML_LOG_ATTNAME_END_TIME);
					if (newest.Day == System.DateTime.Today)
					{
						user.Status = SurveillanceUserStatus.Monitoring;
					}
				}
				users.Add(user);
			}
			return users;
		}

		/// <summary>
		/// Deletes the raw and processed logs of the user, keeping the folder.
		/// </summary>
		public void EmptyUserLog(string sUserName, string sMachine)
		{
			string dir = LogDAL.GetUserDirectory(sUserName + "(" + sMachine + ")");
			if (dir != null)
			{
				foreach (string file in Directory.GetFiles(dir, "*log_*.xml"))
				{
					File.Delete(file);
				}
			}
		}

		public void DeleteUser(string sUserName, string sMachine)
		{
			string dir = LogDAL.GetUserDirectory(sUserName + "(" + sMachine + ")");
			if (dir != null)
			{
				Directory.Delete(dir, true);
			}
		}

		/// <summary>
		/// Sends a Start or Stop command for the user's machine to the monitoring server, one line
		/// "Id#UserName#Machine#Type", and puts the server's answer line into Result. True when the
		/// server answers "OK"; false when nothing answers.
		/// </summary>
		public bool SendMessageToServer(MessageData messageData)
		{
			try
			{
				using (TcpClient client = new TcpClient(ApplicationConfiguration.MonitoringServer, ApplicationConfiguration.MonitoringServerPort))
				{
					NetworkStream stream = client.GetStream();
					StreamWriter writer = new StreamWriter(stream);
					writer.WriteLine(string.Join(Common.Constants.STRING_SEPARATOR,
						new string[] { messageData.Id, messageData.UserName, messageData.Machine, messageData.Type.ToString() }));
					writer.Flush();
					messageData.Result = new StreamReader(stream).ReadLine();
					return messageData.Result != null && messageData.Result.StartsWith("OK");
				}
			}
			catch (SocketException exp)
			{
				messageData.Result = exp.Message;
				return false;
			}
		}
	}
}
