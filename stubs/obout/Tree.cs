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
		/// exp "False" for a closed node. The events of EventList go to the page's handlers: a
		/// click to ob_OnNodeSelect(id, html); with editing, a double click to
		/// ob_OnNodeEdit(id, text); with drag and drop, ob_OnNodeDrop(source, target); the page's
		/// buttons call ob_t_add() and ob_t_remove(), which give ob_OnAddNode(parent, id) and
		/// ob_OnRemoveNode(id) for the selected node.
		/// </summary>
		public string HTML()
		{
			StringBuilder html = new StringBuilder("<div class='ob_tree' style='width:" + Width + ";height:" + Height + ";overflow:auto'>");
			Render(doc.DocumentElement, html);
			html.Append("</div>");
			if (DragAndDropEnable || EditNodeEnable)
			{
				html.Append("<script type='text/javascript'>var ob_selectedId = null, ob_newId = 0;"
					+ "function ob_t_select(span, id) { var all = document.getElementsByTagName('span'); for (var i = 0; i < all.length; i++) if (all[i].className == 'ob_selected') all[i].className = 'ob_node'; span.className = 'ob_selected'; ob_selectedId = id; }"
					+ "function ob_t_edit(span, id) { var text = prompt('', span.innerHTML); if (text) { span.innerHTML = text; ob_OnNodeEdit(id, text); } }"
					+ "function ob_t_drop(source, target) { var s = document.getElementById(source), t = document.getElementById(target); if (s && t && s != t && !s.contains(t)) { var ul = t.getElementsByTagName('ul')[0]; if (!ul) { ul = document.createElement('ul'); t.appendChild(ul); } ul.appendChild(s); ob_OnNodeDrop(source, target); } }"
					+ "function ob_t_add() { var parent = ob_selectedId || 'gmus'; var id = 'grp' + new Date().getTime() + (ob_newId++); var t = document.getElementById(parent), ul = t.getElementsByTagName('ul')[0]; if (!ul) { ul = document.createElement('ul'); t.appendChild(ul); }"
					+ " var li = document.createElement('li'); li.id = id; li.innerHTML = \"<img src='" + FolderIcons + "/group2.gif'/> <span class='ob_node' onclick=\\\"ob_t_select(this,'\" + id + \"')\\\" ondblclick=\\\"ob_t_edit(this,'\" + id + \"')\\\">New</span>\";"
					+ " li.setAttribute('draggable', 'true'); li.ondragstart = function(e) { e.stopPropagation(); e.dataTransfer.setData('text', id); }; li.ondragover = function(e) { e.preventDefault(); }; li.ondrop = function(e) { e.preventDefault(); e.stopPropagation(); ob_t_drop(e.dataTransfer.getData('text'), id); };"
					+ " ul.appendChild(li); ob_OnAddNode(parent, id); }"
					+ "function ob_t_remove() { if (ob_selectedId && ob_selectedId != 'gmus') { var n = document.getElementById(ob_selectedId), g = document.getElementById('gmus').getElementsByTagName('ul')[0]; var kids = n.getElementsByTagName('ul')[0]; while (kids && kids.firstChild) g.appendChild(kids.firstChild); n.parentNode.removeChild(n); ob_OnRemoveNode(ob_selectedId); ob_selectedId = null; } }"
					+ "</script>");
			}
			return html.ToString();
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
					html.Append(" ondragover='event.preventDefault()' ondrop=\"event.preventDefault();event.stopPropagation();ob_t_drop(event.dataTransfer.getData('text'),'" + id + "')\"");
				}
				html.Append("><img src='" + FolderIcons + "/" + node.GetAttribute("img") + "'/> <span class='" + (id == SelectedId ? "ob_selected" : "ob_node") + "'");
				if (EventList.IndexOf("OnNodeSelect") >= 0)
				{
					html.Append(" onclick=\"ob_OnNodeSelect('" + id + "','" + HttpUtility.HtmlAttributeEncode(node.GetAttribute("html")) + "')\"");
				}
				else if (DragAndDropEnable || EditNodeEnable)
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
