// Stand-in for the commercial obout ASP.NET tree view (obout_ASPTreeView_2_NET.Tree), which no
// registry here serves: the members the pages call, rendering the tree XML as nested HTML lists.
using System.Text;
using System.Web;
using System.Xml;

namespace obout_ASPTreeView_2_NET
{
	public class Tree
	{
		private XmlDocument doc = new XmlDocument();
		public string FolderIcons = "", FolderStyle = "", Width, Height, SelectedId = "", EventList = "";
		public string DragDisableId = "", DropDisableId = "", EditDisableId = "";
		public bool DragAndDropEnable, EditNodeEnable;
		public int KeepLastExpanded;

		public void XML_LoadFromString(string xml)
		{
			doc = new XmlDocument();
			doc.LoadXml(xml);
		}

		/// <summary>
		/// Each element under the root is a node: its name is the id, html the label, img the icon,
		/// exp "True" for an open node. A click calls the page's ob_OnNodeSelect(id, html) when the
		/// EventList has OnNodeSelect; with drag and drop or editing on, the page's ob_OnNodeDrop
		/// (source, target) and ob_OnNodeEdit(id, text) get the changes.
		/// </summary>
		public string HTML()
		{
			StringBuilder html = new StringBuilder("<div class='ob_tree' style='width:" + Width + ";height:" + Height + ";overflow:auto'>");
			Render(doc.DocumentElement, html);
			return html.Append("</div>").ToString();
		}

		private static bool InList(string list, string id)
		{
			return ("," + list + ",").IndexOf("," + id + ",") >= 0;
		}

		private void Render(XmlElement parent, StringBuilder html)
		{
			if (!parent.HasChildNodes)
			{
				return;
			}
			html.Append("<ul>");
			foreach (XmlNode child in parent.ChildNodes)
			{
				XmlElement node = child as XmlElement;
				if (node == null)
				{
					continue;
				}
				string id = node.Name;
				html.Append("<li id='" + id + "'" + (node.GetAttribute("exp") == "False" ? " class='closed'" : ""));
				if (DragAndDropEnable && !InList(DragDisableId, id))
				{
					html.Append(" draggable='true' ondragstart=\"event.stopPropagation();event.dataTransfer.setData('text','" + id + "')\"");
				}
				if (DragAndDropEnable && !InList(DropDisableId, id))
				{
					html.Append(" ondragover='event.preventDefault()' ondrop=\"event.preventDefault();event.stopPropagation();ob_OnNodeDrop(event.dataTransfer.getData('text'),'" + id + "')\"");
				}
				html.Append("><img src='" + FolderIcons + "/" + node.GetAttribute("img") + "'/> <span class='" + (id == SelectedId ? "ob_selected" : "ob_node") + "'");
				if (EventList.IndexOf("OnNodeSelect") >= 0)
				{
					html.Append(" onclick=\"ob_OnNodeSelect('" + id + "','" + HttpUtility.HtmlAttributeEncode(node.GetAttribute("html")) + "')\"");
				}
				else
				{
					html.Append(" onclick=\"ob_t_select(this,'" + id + "')\"");
				}
				if (EditNodeEnable && !InList(EditDisableId, id))
				{
					html.Append(" ondblclick=\"ob_t_edit(this,'" + id + "')\"");
				}
				html.Append(">" + node.GetAttribute("html") + "</span>");
				Render(node, html);
				html.Append("</li>");
			}
			html.Append("</ul>");
		}
	}
}
