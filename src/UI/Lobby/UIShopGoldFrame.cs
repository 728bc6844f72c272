/*
 * Code-behind for the Lobby ShopGoldFrame: after the base build, ConstructFromXML binds its close
 * button, title text, three gold buttons and two custom button components to fields, then hides
 * one of them.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIShopGoldFrame : GComponent
	{
		public GButton btnClose;
		public GTextField txtTitle;
		public GButton btnGold10000;
		public UIBtnShopGoldNoAd btnRemoveAd;
		public UIBtnShopGoldViewAd btnViewAd;
		public GButton btnGold1000;
		public GButton btnGold5000;
		public const string URL = "ui://6vx6hl8jguj55b";
		
		public static UIShopGoldFrame CreateInstance()
		{
			return (UIShopGoldFrame)UIPackage.CreateObject("Lobby","ShopGoldFrame");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			btnClose = (GButton)GetChild("btnClose");
			txtTitle = (GTextField)GetChild("txtTitle");
			btnGold10000 = (GButton)GetChild("btnGold10000");
			btnRemoveAd = (UIBtnShopGoldNoAd)GetChild("btnRemoveAd");
			btnViewAd = (UIBtnShopGoldViewAd)GetChild("btnViewAd");
			btnGold1000 = (GButton)GetChild("btnGold1000");
			btnGold5000 = (GButton)GetChild("btnGold5000");
			// This runs on every construction, after the lookup, so the remove-ad button always
			// starts hidden. A missing child would make this line throw NullReferenceException.
			btnRemoveAd.visible = false;
		}
	}
}
