/*
 * Code-behind for the Lobby WindowBgImg component: after the base build, ConstructFromXML binds
 * the ctrlSize and ctrlTheme controllers; it has no child fields.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIWindowBgImg : GComponent
	{
		public Controller ctrlSize;
		public Controller ctrlTheme;
		public const string URL = "ui://6vx6hl8jx6zl61";
		
		public static UIWindowBgImg CreateInstance()
		{
			return (UIWindowBgImg)UIPackage.CreateObject("Lobby","WindowBgImg");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			ctrlSize = GetController("ctrlSize");
			ctrlTheme = GetController("ctrlTheme");
		}
	}
}
