/*
 * Supplies translated strings for the session's current language and keeps one instance per
 * language in the web session. CreateTranslator stores ENGLISH when no language is set, then
 * returns the instance kept under "translator_" plus that language, building it from the languages
 * file if it is absent. SetLanguage only changes the stored language, so the next CreateTranslator
 * call picks or builds the matching instance.
 */
using System;
using System.Collections;
using System.Xml;
using System.Web;

namespace SystemFramework
{
	/// <summary>
	/// Summary description for Translator.
	/// </summary>
	public class Translator
	{	
		private Hashtable items;
		
		private Translator(string Language)
		{
			this.items= new Hashtable();
			
			XmlDocument doc=new XmlDocument();		
			doc.XmlResolver=null;
			string strFilePath=ApplicationConfiguration.PathLanguagesFile;
			doc.Load(strFilePath);	
			// The language name becomes part of the path, so it must match an element directly
			// under TALVIVEX.
			XmlNode node= doc.SelectSingleNode("TALVIVEX/"+Language+"/STRINGS");
			XmlNodeList list=node.ChildNodes;
			foreach(XmlNode child in list)
			{	
				if(!(child is XmlComment))
				{
					// Hashtable.Add throws on a key that is already present, so a repeated element
					// name under STRINGS makes construction fail.
					this.items.Add(child.Name,child.InnerText);
				}
			}			
		}

		public static void SetLanguage(string language)
		{
			HttpContext.Current.Session["language"]=language;
		}

		public static string GetLanguage()
		{
			// Before any SetLanguage or CreateTranslator call the stored value is null, so this
			// call throws.
			return HttpContext.Current.Session["language"].ToString();
		}

		public static Translator CreateTranslator()
		{
			//set lenguaje
			if(HttpContext.Current.Session["language"]==null)
			{
				HttpContext.Current.Session["language"]="ENGLISH";
			}

			//get Translator
			string lng=HttpContext.Current.Session["language"].ToString();
			Object obj=HttpContext.Current.Session["translator_"+lng];
			if(obj==null)
			{	
				//Reload xml and Translator in Session
				Translator translator=new Translator(lng);
				HttpContext.Current.Session["translator_"+lng]=translator;
				return translator;
			}
			else
			{
				return (Translator)obj;
			}

		}

		public string this[string index]
		{
			get
			{
				if(this.items[index]==null)
				{
					throw new System.ApplicationException(index+": Not found for language "+HttpContext.Current.Session["language"].ToString());
				}				

				return this.items[index].ToString();				
			}
		}
		
		public Hashtable Items{ get{return this.items;} }
	}
}
