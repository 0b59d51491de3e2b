using System.Xml;
using System.Collections;
using DataAccess.Administration;

namespace BusinessFacade.Administration
{
	/// <summary>
	/// Summary description for Groups.
	/// </summary>
	public class Groups
	{
		private GroupsDAL	groupsDAL;

		public Groups()
		{
			groupsDAL = new GroupsDAL();
		}

		/// <summary>
		/// Returns the group tree as XML. The out string is filled by the data layer and passed
		/// back to the caller unchanged.
		/// </summary>
		public XmlDocument GetAllGroups(out string strDragAndDropDisable)
		{
			return groupsDAL.GetAllXMLTree(out strDragAndDropDisable);
		}

		/// <summary>
		/// Same as the rights overload called with an empty rights string.
		/// </summary>
		public XmlDocument GetAllGroupsCheckable()
		{
			return groupsDAL.GetAllXMLTreeCheckable(string.Empty);
		}

		public XmlDocument GetAllGroupsCheckable(string strRights)
		{
			return groupsDAL.GetAllXMLTreeCheckable(strRights);
		}

		public XmlDocument GetAllGroups(out string strDragAndDropDisable, string strRights)
		{
			return groupsDAL.GetAllXMLTree(out strDragAndDropDisable, strRights);
		}

		public SortedList GetAllGroupsAndUsers()
		{
			return groupsDAL.GetAllXMLTreeNodes();
		}

		public void SaveGroups(string strXML)
		{
			groupsDAL.SaveXMLTree(strXML);
		}

		/// <summary>
		/// Static, so a user can be dropped from the saved tree without creating a Groups instance.
		/// </summary>
		public static void DeleteUserFromXMLTree(string strUserName)
		{
			GroupsDAL.DeleteUserFromXMLTree(strUserName);
		}
	}
}
