/*
 * Holds name/value settings read from the registry XML file and keeps one instance per web
 * session. The constructor loads every non-comment child of the root registry element into a table
 * keyed by element name. CreateRegistry returns the session's copy, or builds one and stores it.
 * The indexer reads from that table, and each assignment rewrites the whole file from the table,
 * so comments in the file are not kept.
 */
using System;
using System.Collections;
using System.Xml;
using System.Web;


namespace SystemFramework
{
	/// <summary>
	/// Summary description for RegistryXML.
	/// </summary>
	public class RegistryXML
	{
		private Hashtable items;

		public RegistryXML()
		{
			items= new Hashtable();

			
			XmlDocument doc=new XmlDocument();		
			doc.XmlResolver=null;
			string strFilePath=ApplicationConfiguration.PathRegistryFile;
			doc.Load(strFilePath);	
			XmlNode node= doc.SelectSingleNode("registry");
			XmlNodeList list=node.ChildNodes;
			
			foreach(XmlNode child in list)
			{	if(!(child is XmlComment))
				{
					// Hashtable.Add throws on a key that is already present, so a repeated element
					// name in the file makes construction fail.
					this.items.Add(child.Name,child.InnerText);
				}
			}			
		}

		public static RegistryXML CreateRegistry()
		{
			Object obj=HttpContext.Current.Session["CRegistry"];
			if(obj==null)
			{
				RegistryXML registry=new RegistryXML();
				HttpContext.Current.Session["CRegistry"]=registry;
				return registry;
			}
			else
			{
				return (RegistryXML)obj;
			}

		}

		public string this[string index]
		{
			get
			{
				if(this.items[index]==null)
				{
					throw new System.ApplicationException(index+": Not found XML registry!!");
				}		

				return this.items[index].ToString();
				
			}

			set
			{
				// The table is updated before the file is written, so a failed save still leaves
				// the new value in memory.
				this.items[index]=value;
				
				//save file			
				string strFilePath=ApplicationConfiguration.PathRegistryFile;

				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("registry");
				doc.AppendChild(root);

				foreach(string key in this.items.Keys)
				{
					XmlElement child = doc.CreateElement(key);					
					root.AppendChild(child);												
					child.InnerText=this.items[key].ToString();
				}
    
				XmlTextWriter xmlWriter = new XmlTextWriter(strFilePath,null);
				try
				{
					xmlWriter.Formatting=Formatting.Indented;
					doc.WriteTo(xmlWriter);
					xmlWriter.Flush();//force flush
				}
				finally
				{
					xmlWriter.Close();
				}
			
							
			}
		}
		
		public Hashtable Items{ get{return this.items;} }

	}

}
