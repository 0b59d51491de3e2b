/*
 * Gathers shared compile-time constants: short XML tag and attribute names for the activity logs,
 * application and browser names, display limits, a fallback color, session keys and rights text.
 * Being const, each value is copied into every assembly that uses it, so changing one needs those
 * assemblies rebuilt.
 */
namespace Common
{
	public class Constants
	{
		// XML tag names
		public const string XML_LOG_TAGNAME_PROCESSED_LOG	= "plog";
		public const string XML_LOG_TAGNAME_HOUR_LOG		= "hlog";
		public const string XML_LOG_TAGNAME_APP_LOG			= "alog";
		public const string XML_LOG_TAGNAME_ONLINE_LOG		= "olog";
		public const string XML_LOG_TAGNAME_MSOFFICE_LOG	= "dlog";
		/// <summary>
		/// The hour element and the hour attribute both use "h"; XML keeps element and attribute
		/// names apart, so they do not clash.
		/// </summary>
		public const string XML_LOG_TAGNAME_HOUR			= "h";

		public const string XML_LOG_ATTNAME_START			= "start";
		public const string XML_LOG_ATTNAME_END				= "end";
		public const string XML_LOG_ATTNAME_ACTIVE_TIME		= "a";
		public const string XML_LOG_ATTNAME_IDLE_TIME		= "i";
		public const string XML_LOG_ATTNAME_ONLINE_TIME		= "o";
		public const string XML_LOG_ATTNAME_OVER_TIME		= "ov";
		public const string XML_LOG_ATTNAME_HOUR			= "h";
		/// <summary>
		/// Each total attribute is its per-period name prefixed with t, e.g. a becomes ta and ov
		/// becomes tov.
		/// </summary>
		public const string XML_LOG_ATTNAME_TOTALACTIVE_TIME= "ta";
		public const string XML_LOG_ATTNAME_TOTALIDLE_TIME	= "ti";
		public const string XML_LOG_ATTNAME_TOTALONLINE_TIME= "to";
		public const string XML_LOG_ATTNAME_TOTALOVER_TIME	= "tov";
		public const string XML_LOG_ATTNAME_TODAY			= "tod";
		public const string XML_LOG_ATTNAME_START_TIME		= "st";
		public const string XML_LOG_ATTNAME_END_TIME		= "et";
		public const string XML_LOG_ATTNAME_NAME			= "name";
		public const string XML_LOG_ATTNAME_SRC				= "src";

		public const string XML_LOG_ATTNAME_VALUE			= "value";
		public const string XML_LOG_ATTNAME_VALUE_OVERTIME	= "ovalue";
		public const string XML_LOG_ATTNAME_HITS			= "hits";
		public const string XML_LOG_ATTNAME_URL				= "url";
		public const string XML_LOG_ATTNAME_DOC				= "doc";
		public const string XML_LOG_ATTNAME_IDLE			= "idle";
		
		/// <summary>
		/// Browser names as literal text; Internet Explorer has three constants and Opera two, each
		/// a separate value.
		/// </summary>
		public const string XML_LOG_ATTNAME_IEXPLORER		= "Internet Explorer"; 
		public const string XML_LOG_ATTNAME_IEXPLORER5		= "Microsoft Internet Explorer"; 
		public const string XML_LOG_ATTNAME_IEXPLORER4		= "Iexpore.exe"; 
		public const string XML_LOG_ATTNAME_MOZILLA			= "Mozilla"; 
		public const string XML_LOG_ATTNAME_OPERA			= "Opera Internet Browser"; 
		public const string XML_LOG_ATTNAME_OPERA2			= "Opera Internet Browser (win32)"; 
		public const string XML_LOG_ATTNAME_NETSCAPE		= "Netscape"; 
		public const string XML_LOG_ATTNAME_FIREFOX			= "Firefox"; 
		public const string XML_LOG_ATTNAME_AVANT			= "Avant Browser"; 

		public const string XML_LOG_ATTNAME_WORDPAD			= "WordPad";
		public const string XML_LOG_ATTNAME_CORELPHOTOPAINT	= "Corel PHOTO-PAINT";

		/// <summary>
		/// Both strings end with a space that is part of the value; removing it changes every
		/// comparison or concatenation made with them.
		/// </summary>
		public const string XML_LOG_ATTNAME_MSOFFICE		= "Microsoft Office ";
		public const string XML_LOG_ATTNAME_MS				= "Microsoft ";

		public const string XML_LOG_ATTNAME_APP				= "app";

		//
		// TOTAL 
		//
		public const string XML_LOG_ATTNAME_TOTAL_HITS			 = "totalhits";

		/// <summary>
		/// In seconds: 10 s is 10000 ms where a millisecond timer is needed.
		/// </summary>
		public const int SERVER_CONNECTIVITY		= 10; //secs

		public const int TOTAL_HITS_PER_MESG_SENT	= 200;

		public const int HOURS_PER_DAY		= 24;
		/// <summary>
		/// Matches the seven WeekDays members, Mon = 0 through Sun = 6.
		/// </summary>
		public const int WEEKDAYS			= 7;

		public const int PIE_CHART_ITEMS_NO  = 11;

		public const int IEACTIVITY_URL_CHAR_NO  = 70;	//url chars number in index.aspx, etc
		public const int IEACTIVITY_URL_CHAR_NO_PRINT  = 80;	//url chars number in statistics_print.aspx

		// default color for unspecified websites
		public const string COLORS_OTHER = "#B4B6C1";

		//Session variables
		public const string SESSION_USER_TREE_LIST = "CUserTree";
		/// <summary>
		/// Session keys must stay distinct, since two entries under one key overwrite each other.
		/// </summary>
		public const string SESSION_USER_TREE_LIST_DISABLE = "CUserTreeDisable";
		public const string SESSION_USER_RIGHTS = "CRights";
		public const string SESSION_USER_RIGHTS_USERS = "CRightsUsers";

		public const string STRING_SEPARATOR = "#";

		public const string USER_RIGHTS_ALL	= "ALL";
	}
}
