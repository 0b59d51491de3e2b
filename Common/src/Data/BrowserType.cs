/*
 * Numbers six browser kinds, from IExplorer = 0 to Avant = 5.
 */
namespace Common.Data
{
	public enum BrowserType
	{
		IExplorer	= 0,
		Opera		= 1,
		Netscape	= 2,
		Mozzila		= 3,
		Firefox		= 4,
		Avant		= 5
	}
}
