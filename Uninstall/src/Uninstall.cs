/*
 * Starts msiexec to uninstall the product with the given GUID, then exits without waiting.
 */
using System;
using System.Diagnostics;

namespace Uninstall{
	public class Uninstall{
		[STAThread]
		private static void Main(){
			// Any failure to launch msiexec is swallowed, so nothing is reported.
			try{
				Process.Start( "msiexec.exe", "/x{22576698-33B6-4C0E-A649-AAC3C044609B}" );
			}
			catch( Exception ){}
		}
	}
}
