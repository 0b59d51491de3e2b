using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using Common;
using DataAccess.Statistics;
using SystemFramework;

namespace DataAccess.Administration
{
	/// <summary>
	/// The group tree file: root, whose first child gmus ("Monitored Users") holds the departments
	/// and the users in no department. A node is an element named by its id, with the attributes
	/// html, img, exp and url; a user node's id contains "cmu" and its html is the uid.
	/// </summary>
	public class GroupsDAL
	{
		private static XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(ApplicationConfiguration.PathGroupsFile);
			return doc;
		}

		private static ArrayList GetUserNodes(XmlDocument doc)
		{
			ArrayList nodes = new ArrayList();
			foreach (XmlElement node in doc.DocumentElement.GetElementsByTagName("*"))
			{
				if (node.Name.IndexOf("cmu") >= 0)
				{
					nodes.Add(node);
				}
			}
			return nodes;
		}

		/// <summary>
		/// The saved tree merged with the log folders: a node whose folder is gone is dropped, a
		/// uid without a node is added under gmus.
		/// </summary>
		private static XmlDocument LoadMerged()
		{
			XmlDocument doc = Load();
			StringCollection users = new LogDAL().GetAllUsers();
			ArrayList known = new ArrayList();
			int next = 0;
			foreach (XmlElement node in GetUserNodes(doc))
			{
				int number;
				if (int.TryParse(node.Name.Substring(node.Name.IndexOf("cmu") + 3), out number) && number >= next)
				{
					next = number + 1;
				}
				if (users.Contains(node.GetAttribute("html")))
				{
					known.Add(node.GetAttribute("html"));
				}
				else
				{
					node.ParentNode.RemoveChild(node);
				}
			}
			foreach (string user in users)
			{
				if (!known.Contains(user))
				{
					XmlElement node = (XmlElement)doc.DocumentElement.FirstChild.AppendChild(doc.CreateElement("cmu" + next++));
					node.SetAttribute("html", user);
					node.SetAttribute("img", "user.gif");
					node.SetAttribute("exp", "False");
					node.SetAttribute("url", "");
				}
			}
			return doc;
		}

		public XmlDocument GetAllXMLTree(out string strDragAndDropDisable)
		{
			return GetAllXMLTree(out strDragAndDropDisable, Constants.USER_RIGHTS_ALL);
		}

		/// <summary>
		/// The tree of the permitted users; the out string joins the user node ids with ",".
		/// </summary>
		public XmlDocument GetAllXMLTree(out string strDragAndDropDisable, string strRights)
		{
			XmlDocument doc = LoadMerged();
			StringCollection permitted = LogDAL.GetPermittedUsers(strRights);
			ArrayList ids = new ArrayList();
			foreach (XmlElement node in GetUserNodes(doc))
			{
				if (permitted.Contains(node.GetAttribute("html")))
				{
					ids.Add(node.Name);
				}
				else
				{
					node.ParentNode.RemoveChild(node);
				}
			}
			strDragAndDropDisable = string.Join(",", (string[])ids.ToArray(typeof(string)));
			return doc;
		}

		/// <summary>
		/// The whole tree with a checkbox before each user, checked for the users in strRights.
		/// </summary>
		public XmlDocument GetAllXMLTreeCheckable(string strRights)
		{
			XmlDocument doc = LoadMerged();
			ArrayList rights = new ArrayList(strRights.Split(Constants.STRING_SEPARATOR[0]));
			foreach (XmlElement node in GetUserNodes(doc))
			{
				string user = node.GetAttribute("html");
				node.SetAttribute("html", "<input type='checkbox' id='chk_" + user + "'" + (rights.Contains(user) ? " checked" : "") + ">" + user);
			}
			return doc;
		}

		public SortedList GetAllXMLTreeNodes()
		{
			SortedList nodes = new SortedList();
			foreach (XmlElement node in LoadMerged().DocumentElement.GetElementsByTagName("*"))
			{
				nodes[node.Name] = node.GetAttribute("html");
			}
			return nodes;
		}

		public void SaveXMLTree(string strXML)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(strXML);
			doc.Save(ApplicationConfiguration.PathGroupsFile);
		}

		public static void DeleteUserFromXMLTree(string strUserName)
		{
			XmlDocument doc = Load();
			foreach (XmlElement node in GetUserNodes(doc))
			{
				if (node.GetAttribute("html") == strUserName)
				{
					node.ParentNode.RemoveChild(node);
				}
			}
			doc.Save(ApplicationConfiguration.PathGroupsFile);
		}
	}
}
