/*
 * Code-behind for the Lobby SpecialReward component: after the base build, ConstructFromXML binds
 * two text fields, a graph holder, a button and the guang_xiaoren transition to fields. The
 * transition is fetched by name with GetTransition rather than GetChild.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UISpecialReward : GComponent
	{
		public GTextField txtDesc;
		public GTextField txtTitle;
		public GGraph roleHolder;
		public GButton btnDetermine;
		public Transition guang_xiaoren;
		public const string URL = "ui://6vx6hl8jlzuc4j";
		
		public static UISpecialReward CreateInstance()
		{
			return (UISpecialReward)UIPackage.CreateObject("Lobby","SpecialReward");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			txtDesc = (GTextField)GetChild("txtDesc");
			txtTitle = (GTextField)GetChild("txtTitle");
			roleHolder = (GGraph)GetChild("roleHolder");
			btnDetermine = (GButton)GetChild("btnDetermine");
			guang_xiaoren = GetTransition("guang_xiaoren");
		}
	}
}
