/*
 * Numbers twenty document or application kinds, from Word = 0 to Other = 19. Values are explicit,
 * so a new kind needs its own unused number.
 */
namespace Common.Data
{
	public enum DocumentType
	{
		Word			= 0,
		Excel			= 1,
		PowerPoint		= 2,
		AdobePDF		= 3,
		Access			= 4,
		Visio			= 5,
		Project			= 6,
		Notepad			= 7,
		WordPad			= 8,
		FrontPage		= 9,
		OutlookExpress	= 10,         
		AutoCAD			= 11,   
		DWGTrueView		= 12,
		CorelPP			= 13,
		CorelDraw		= 14,
		ArhiCAD			= 15,
		Cinema4D		= 16,
		Gimp			= 17,
		OpenOffice		= 18,
		Other			= 19
	}
}
