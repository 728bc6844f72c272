/*
 * Code-behind for the Lobby Star component, whose only bound member is the ctrlState controller,
 * looked up after the base build.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIStar : GComponent
	{
		public Controller ctrlState;
		public const string URL = "ui://6vx6hl8jjr41j";
		
		public static UIStar CreateInstance()
		{
			return (UIStar)UIPackage.CreateObject("Lobby","Star");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			ctrlState = GetController("ctrlState");
		}
	}
}
