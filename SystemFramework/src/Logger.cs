/*
 * Appends one line per call to the log file named by ApplicationConfiguration, prefixed with the
 * current time, opening the file in append mode and closing it each time.
 */
using System;
using System.IO;
using System.Xml.XPath;


namespace SystemFramework
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	public class Logger
	{
		public static void WriteLog(string strLog)
		{
			try
			{	TextWriter twMyLogFile=new StreamWriter(ApplicationConfiguration.PathLogFile, true);	
				try
				{
					twMyLogFile.WriteLine(DateTime.Now+" : "+strLog);
				}
				finally
				{
					twMyLogFile.Close();
				}
			}
			catch(Exception exp)
			{
				
				throw exp;
			}
		}
	}
}
