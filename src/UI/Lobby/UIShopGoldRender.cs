/*
 * Code-behind for the Lobby ShopGoldRender item, a GButton subclass: CreateInstance builds it from
 * the package, and ConstructFromXML binds the ctrlType controller, a nested button, four text
 * fields and the gFree group to public fields after the base build.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIShopGoldRender : GButton
	{
		public Controller ctrlType;
		public GButton btn;
		public GTextField txtGoodsName;
		public GTextField txtVideoNum;
		public GTextField txtPrice;
		public GTextField txtFree;
		public GGroup gFree;
		public const string URL = "ui://6vx6hl8jrr0e3r";
		
		public static UIShopGoldRender CreateInstance()
		{
			return (UIShopGoldRender)UIPackage.CreateObject("Lobby","ShopGoldRender");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			ctrlType = GetController("ctrlType");
			btn = (GButton)GetChild("btn");
			txtGoodsName = (GTextField)GetChild("txtGoodsName");
			txtVideoNum = (GTextField)GetChild("txtVideoNum");
			txtPrice = (GTextField)GetChild("txtPrice");
			txtFree = (GTextField)GetChild("txtFree");
			gFree = (GGroup)GetChild("gFree");
		}
	}
}
