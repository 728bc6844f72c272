/*
 * Code-behind for the Lobby StarFrame component: ConstructFromXML binds its own ctrlState
 * controller and three UIStar children. Each child is cast to UIStar, so the lookup throws if the
 * package item has another type.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIStarFrame : GComponent
	{
		public Controller ctrlState;
		public UIStar star1;
		public UIStar star2;
		public UIStar star3;
		public const string URL = "ui://6vx6hl8jjr41g";
		
		public static UIStarFrame CreateInstance()
		{
			return (UIStarFrame)UIPackage.CreateObject("Lobby","StarFrame");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			ctrlState = GetController("ctrlState");
			star1 = (UIStar)GetChild("star1");
			star2 = (UIStar)GetChild("star2");
			star3 = (UIStar)GetChild("star3");
		}
	}
}
