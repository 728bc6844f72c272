/*
 * Code-behind for the Lobby ShopGoodsRender item, a GButton subclass: after the base build,
 * ConstructFromXML binds two controllers, ctrlType and ctrlHasBuy, and five text fields to public
 * fields, so other code can switch its controller pages and set its texts.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIShopGoodsRender : GButton
	{
		public Controller ctrlType;
		public Controller ctrlHasBuy;
		public GTextField txtVideoNum;
		public GTextField txtTitle;
		public GTextField txtHasBuy;
		public GTextField txtPrice;
		public GTextField txtFree;
		public const string URL = "ui://6vx6hl8jne1x2x";
		
		public static UIShopGoodsRender CreateInstance()
		{
			return (UIShopGoodsRender)UIPackage.CreateObject("Lobby","ShopGoodsRender");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			ctrlType = GetController("ctrlType");
			ctrlHasBuy = GetController("ctrlHasBuy");
			txtVideoNum = (GTextField)GetChild("txtVideoNum");
			txtTitle = (GTextField)GetChild("txtTitle");
			txtHasBuy = (GTextField)GetChild("txtHasBuy");
			txtPrice = (GTextField)GetChild("txtPrice");
			txtFree = (GTextField)GetChild("txtFree");
		}
	}
}
