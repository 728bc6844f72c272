/*
 * Code-behind for the Lobby ShopFrame: CreateInstance builds it from the package, and
 * ConstructFromXML, after the base build, binds the back button, gold-value component and goods
 * list to public fields.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIShopFrame : GComponent
	{
		public GButton btnBack;
		public GComponent comGoldVal;
		public GList lstGoods;
		public const string URL = "ui://6vx6hl8jne1x2p";
		
		public static UIShopFrame CreateInstance()
		{
			return (UIShopFrame)UIPackage.CreateObject("Lobby","ShopFrame");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			btnBack = (GButton)GetChild("btnBack");
			comGoldVal = (GComponent)GetChild("comGoldVal");
			lstGoods = (GList)GetChild("lstGoods");
		}
	}
}
