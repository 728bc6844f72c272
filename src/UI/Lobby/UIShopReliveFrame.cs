/*
 * Code-behind for the Lobby ShopReliveFrame: CreateInstance builds it from the package, and
 * ConstructFromXML, after the base build, binds its title text, close button and goods list to
 * public fields.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIShopReliveFrame : GComponent
	{
		public GTextField txtTitle;
		public GButton btnClose;
		public GList lstGoods;
		public const string URL = "ui://6vx6hl8jrr0e3q";
		
		public static UIShopReliveFrame CreateInstance()
		{
			return (UIShopReliveFrame)UIPackage.CreateObject("Lobby","ShopReliveFrame");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			txtTitle = (GTextField)GetChild("txtTitle");
			btnClose = (GButton)GetChild("btnClose");
			lstGoods = (GList)GetChild("lstGoods");
		}
	}
}
