/*
 * Edits the department tree shown to an administrator. On a plain first request it loads the
 * groups for the session's CRightsUsers, configures the tree control, renders it into the TreeView
 * literal and keeps the XmlDocument in Session["CTreeXML"]. Client tree events then arrive through
 * pb, whose Event and Data name an add, edit, remove or drop. Each handler changes that session
 * document in place and finds nodes by element name. btnSaveGroups_Click saves the document and
 * re-renders it; btnCancel_Click renders the facade's groups again.
 */
namespace RalveLia.WebUI.Administration
{
	using System;
	using obout_ASPTreeView_2_NET;
	using System.Web.Security;
    using System.Xml;
    using BusinessFacade.Administration;
    using Common.Data;
    using SystemFramework;

	/// <summary>
	/// Summary description for groups.
	/// </summary>
	public class groups : System.Web.UI.Page
    {
        /// <summary>
        /// Set from Session["CTreeXML"] by each node handler, or from the facade on the first
        /// request.
        /// </summary>
        private XmlDocument xmlTree;
        /// <summary>
        /// Static, so one Tree instance is shared by every request to this page.
        /// </summary>
        private static Tree oTree = new Tree();
        public String strPageHeader = "Departments and Users Management";
        private Groups groupsFacade = new Groups();

        protected System.Web.UI.WebControls.LinkButton btnLogout;
		protected System.Web.UI.WebControls.Literal TreeView;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnRemove;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSaveGroups;

        /// <summary>
        /// Public strings read by the page markup; the translated values replace these only on
        /// non-callback requests.
        /// </summary>
        public String strTreeHeader = "Monitored Users";
        public String strBtnAdd = "";
        public String strBtnRemove = "";

        protected OboutInc.Postback.Postback pb;
        protected System.Web.UI.WebControls.Label lblHelpHeader1;
        protected System.Web.UI.WebControls.Label lblHelpHeader2;
        protected System.Web.UI.WebControls.Label lblCopy1;
        protected System.Web.UI.WebControls.Label lblCopy2;

		private void Page_Load(object sender, System.EventArgs e)
        {
            Session["CPage"] = "GroupManagement";

            if (Session["CRights"] == null)
            {
                Session.Abandon();
                FormsAuthentication.SignOut();
                Response.Redirect("../default.aspx");
                return;
            }

            if (Session["CRights"] == null || Session["CRights"].ToString() != UserRights.Admin.ToString())
            {//not administrator
                Response.Redirect("norights.aspx");
                return;
            }

            // Callbacks from the postback control are handled here. Any exception in the handlers
            // is swallowed, e.g. Data without '#' makes the [1] index throw and the event is
            // ignored.
            if (pb.IsPostback)
            {//postback
                try
                {
                    switch (pb.Event)
                    {
                        case "add_node":
                            // Data has the form "parent#node", e.g. "d1#d7" adds element d7 under
                            // d1.
                            AddNode(pb.Data.Split('#')[0], pb.Data.Split('#')[1]);
                            break;
                        case "edit_node":
                            // Data is "node#text"; only the part after the first '#' is used, so
                            // "d7#A#B" sets the text to "A".
                            EditNode(pb.Data.Split('#')[0], pb.Data.Split('#')[1]);
                            break;
                        case "remove_node":
                            RemoveNode(pb.Data.ToString());
                            break;
                        case "drop_node":
                            // Data is "source#destination"; the source node moves under the
                            // destination.
                            DropNode(pb.Data.Split('#')[0], pb.Data.Split('#')[1]);
                            break;
                    }
                }
                catch { }
            }
            else
            {//insert
                try
                {
                    //select language                    
                    Translator t = SystemFramework.Translator.CreateTranslator();
                    this.btnSaveGroups.Value = t["BTN_SAVE_CHANGES"];
                    strTreeHeader = t["TREE_HEADER"];
                    strBtnAdd = t["BTN_ADD_DEPARTMENT"];
                    strBtnRemove = t["BTN_REMOVE_DEPARTMENT"];
                    strPageHeader = t["HDR_GROUP_MANAGEMENT"];

                    lblHelpHeader1.Text = t["LBL_MANAGE_GROUPS_HELP_HEADER1"];
                    lblHelpHeader2.Text = t["LBL_MANAGE_GROUPS_HELP_HEADER2"];
                    lblCopy1.Text = t["LBL_MANAGE_GROUPS_HELP_COPY1"];
                    lblCopy2.Text = t["LBL_MANAGE_GROUPS_HELP_COPY2"];
                }
                catch { }


                // Ordinary postbacks, such as the logout button, skip the rebuild below.
                if (!this.Page.IsPostBack)
                {
                    // Without CRightsUsers in the session no tree is rendered and no document is
                    // stored.
                    if (Session["CRightsUsers"] != null)
                    {
                        string strFields = string.Empty;
                        xmlTree = groupsFacade.GetAllGroups(out strFields, Session["CRightsUsers"].ToString());
                        oTree.XML_LoadFromString(xmlTree.InnerXml);
                        oTree.FolderIcons = "../images/treeview";
                        oTree.FolderStyle = "../images/treeview/classic";
                        oTree.Width = "300px";
                        oTree.DragAndDropEnable = true;
                        // The "gmus" node cannot be dragged, and the ids returned in strFields can
                        // be neither drop targets nor edited.
                        oTree.DragDisableId = "gmus";
                        oTree.DropDisableId = strFields;
                        oTree.EditDisableId = strFields;
                        oTree.EditNodeEnable = true;
                        // Tree events the control reports back; they reach Page_Load as the pb
                        // events handled above.
                        oTree.EventList = "OnNodeDrop,OnNodeEdit,OnAddNode,OnRemoveNode";

                        TreeView.Text = oTree.HTML();
                        // The same XmlDocument object is stored, so changes made by later
                        // callbacks build up in the session until saved or reloaded.
                        Session["CTreeXML"] = xmlTree;
                    }
                }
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
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            this.btnSaveGroups.ServerClick += new System.EventHandler(this.btnSaveGroups_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        protected void btnSaveGroups_Click(object sender, System.EventArgs e)
        {
            if (Session["CTreeXML"] != null)
            {
                // Saves the accumulated session XML, renders the same XML again and sets
                // Session["CUserTree"] to null.
                groupsFacade.SaveGroups(((XmlDocument)Session["CTreeXML"]).InnerXml);
                SetTree(((XmlDocument)Session["CTreeXML"]).InnerXml);
                Session["CUserTree"]=null;
            }
        }

        private void btnSaveGroups_ServerClick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the shared tree from xml; width, drag and edit settings stay as last set on the
        /// static instance.
        /// </summary>
        private void SetTree(string xml)
        {
            oTree.XML_LoadFromString(xml);
            TreeView.Text = oTree.HTML();
        }

        private void AddNode(string parentId, string nodeId)
        {
            if (Session["CTreeXML"] != null)
            {
                xmlTree = (XmlDocument)Session["CTreeXML"];

                // The node id becomes the element name, so an id that is not a valid XML name
                // makes CreateElement throw, which Page_Load swallows.
                XmlElement nod = xmlTree.CreateElement(nodeId);
                nod.SetAttribute("html", "New");
                nod.SetAttribute("img", "group2.gif");
                nod.SetAttribute("exp", "True");
                nod.SetAttribute("url", "");

                // The first element named parentId anywhere below the root is used; if none exists
                // the list returns null and AppendChild throws.
                XmlElement parentNode = ((XmlElement)xmlTree.DocumentElement.GetElementsByTagName(parentId)[0]);
                parentNode.AppendChild(nod);
            }
        }

        private void EditNode(string nodeId, string newText)
        {
            if (Session["CTreeXML"] != null)
            {
                xmlTree = (XmlDocument)Session["CTreeXML"];

                XmlElement nod = ((XmlElement)xmlTree.DocumentElement.GetElementsByTagName(nodeId)[0]);
                // Only the html attribute, the node's caption, changes.
                nod.SetAttribute("html", newText);
            }
        }

        private void RemoveNode(string nodeId)
        {
            if (Session["CTreeXML"] != null)
            {
                xmlTree = (XmlDocument)Session["CTreeXML"];

                XmlElement nod = ((XmlElement)xmlTree.DocumentElement.GetElementsByTagName(nodeId)[0]);
                // Children of the removed node are moved under the "gmus" element rather than
                // deleted.
                XmlElement ungroup = ((XmlElement)xmlTree.DocumentElement.GetElementsByTagName("gmus")[0]);

                if (nod.HasChildNodes)
                {
                    // AppendChild takes each child out of the live ChildNodes list, so the loop
                    // counts down to keep indexes valid; children A, B, C arrive under "gmus" as
                    // C, B, A.
                    for (int i = nod.ChildNodes.Count - 1; i >= 0; i--)
                    {
                        ungroup.AppendChild(nod.ChildNodes[i]);
                    }
                }
                // Detaches the node from its parent once it is empty.
                nod.ParentNode.RemoveChild(nod);
            }
        }

        private void DropNode(string src, string dst)
        {
            if (Session["CTreeXML"] != null)
            {
                xmlTree = (XmlDocument)Session["CTreeXML"];

                XmlElement srcNod = ((XmlElement)xmlTree.DocumentElement.GetElementsByTagName(src)[0]);
                XmlElement dstNod = ((XmlElement)xmlTree.DocumentElement.GetElementsByTagName(dst)[0]);

                // AppendChild moves srcNod from its old parent to the end of dstNod's children;
                // when dst lies inside src, it throws ArgumentException, which Page_Load swallows.
                dstNod.AppendChild(srcNod);
            }
        }

        /// <summary>
        /// Renders the facade's groups using its overload without CRightsUsers; Session["CTreeXML"]
        /// is left unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (Session["CTreeXML"] != null)
            {
                string strFields = string.Empty;
                SetTree(groupsFacade.GetAllGroups(out strFields).InnerXml);
            }
        }

        /// <summary>
        /// Ends the session, clears the forms ticket and returns to the start page.
        /// </summary>
        private void btnLogout_Click(object sender, System.EventArgs e)
        {
            Session.Abandon();
            FormsAuthentication.SignOut();
            Response.Redirect("../default.aspx");
        }
	}
}
