/*
 * Code-behind for the Lobby ShopRunnerFrame: CreateInstance builds it from the package, and
 * ConstructFromXML, after the base build, binds the back button, gold-value component, runner list
 * and left and right buttons to public fields.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIShopRunnerFrame : GComponent
	{
		public GButton btnBack;
		public GComponent comGoldVal;
		public GList lstRunner;
		public GButton btnLeft;
		public GButton btnRight;
		public const string URL = "ui://6vx6hl8jimcl3t";
		
		public static UIShopRunnerFrame CreateInstance()
		{
			return (UIShopRunnerFrame)UIPackage.CreateObject("Lobby","ShopRunnerFrame");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			btnBack = (GButton)GetChild("btnBack");
			comGoldVal = (GComponent)GetChild("comGoldVal");
			lstRunner = (GList)GetChild("lstRunner");
			btnLeft = (GButton)GetChild("btnLeft");
			btnRight = (GButton)GetChild("btnRight");
		}
	}
}
