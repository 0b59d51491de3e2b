/*
 * Renders the user tree as HTML into a Literal and picks a default selected user. On the first
 * Init of a session it loads the groups XML allowed by CRightsUsers and caches the document and
 * its disable string in Session. Later requests rebuild the tree from that cache. CUserID selects
 * the node, and CUserName is never left null.
 */
using System;


using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

using BusinessFacade.Administration;
using SystemFramework;
using obout_ASPTreeView_2_NET;

namespace RalveLia.WebUI.Statistics
{
	/// <summary>
	///		Summary description for userslist.
	/// </summary>
	public class userslist : System.Web.UI.UserControl
	{
		private Groups groupsFacade = new Groups();
		protected System.Web.UI.WebControls.Literal TreeView;

		public string strHeader = "Monitored Users";

		private String _width;
		private String _height;		
		
		private Tree oTree = new Tree();
		
		public String Width
		{
			get{return _width;}
			set{_width = value;}
		}
	
		public String Height
		{
			get{return _height;}
			set{_height = value;}
		}

		//---------------------------------------------------------------------
		//FUNCTIONS
		//---------------------------------------------------------------------

		
		private void Page_Init(object sender, System.EventArgs e)
		{
			//
			// construct tree
			//
			string strDisable = string.Empty;

			// Only the first request of a session calls Groups; later ones reuse the cached
			// document.
			if( Session["CUserTree"] == null )
			{
				// Without CRightsUsers nothing is loaded or cached, but the empty tree is still
				// rendered below.
				if( Session["CRightsUsers"] != null )
				{
					XmlDocument doc = groupsFacade.GetAllGroups( out strDisable, Session["CRightsUsers"].ToString() );
					
					if( Session["CUserID"] == null )
					{
						// A clone is read, so the reader walks a detached copy. The first node in
						// document order under this node whose name contains cmu becomes CUserID,
						// and its html attribute becomes CUserName.
						XmlNode firstNode = doc.DocumentElement.FirstChild.FirstChild.Clone() ;
						XmlNodeReader reader = new XmlNodeReader( firstNode );

						while( reader.Read() )
						{
							if( reader.Name.IndexOf( "cmu" ) >= 0 )
							{
								Session["CUserID"]			= reader.Name;
								Session["CUserName"]		= reader.GetAttribute( "html" );
								break;
							}
						}
					}
					
					//
					// populate the Tree
					//
					oTree.XML_LoadFromString( doc.InnerXml );	
					
					Session["CUserTree"]		= doc;
					Session["CUserTreeDisable"]	= strDisable;

				}
			}
			else
			{
				oTree.XML_LoadFromString(  ((XmlDocument)Session["CUserTree"]).InnerXml  );	
				strDisable = Session["CUserTreeDisable"].ToString();
			}

			oTree.FolderIcons			= "../images/treeview";
			oTree.FolderStyle			= "../images/treeview/classic";
			oTree.Width					= "100%";
			oTree.DragAndDropEnable		= false;
			oTree.EditNodeEnable		= false;

			//
			// make AJAX calls for tree navigation
			//
			oTree.EventList = "OnNodeSelect";

			oTree.KeepLastExpanded		= 5;



			// These replace the 100% width set above, so the Width and Height properties need
			// their values before Init runs.
			oTree.Width	= this.Width;
			oTree.Height	= this.Height;
			
			if( Session["CUserID"] != null )
			{
				oTree.SelectedId = Session["CUserID"].ToString();	
			}

			// Code that calls ToString on CUserName then gets an empty string instead of failing
			// on null.
			if( Session["CUserName"] == null )
			{
				Session["CUserName"] = "";
			}
			
			TreeView.Text = oTree.HTML();

			try
			{
				SystemFramework.Translator oT = SystemFramework.Translator.CreateTranslator();

				strHeader					= oT[ "TREE_HEADER" ];
			}
			catch
			{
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Init += new System.EventHandler(this.Page_Init);
		}
		#endregion
	}
}
