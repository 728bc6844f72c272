/*
 * Code-behind for the Lobby ShopReliveRender item, a GButton subclass: after the base build,
 * ConstructFromXML binds the ctrlType controller, a nested button, three text fields and the
 * gGoldPrice group to public fields for other code to fill in.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIShopReliveRender : GButton
	{
		public Controller ctrlType;
		public GButton btn;
		public GTextField txtGoodsName;
		public GTextField txtPrice;
		public GTextField txtGoldPrice;
		public GGroup gGoldPrice;
		public const string URL = "ui://6vx6hl8jcwxu46";
		
		public static UIShopReliveRender CreateInstance()
		{
			return (UIShopReliveRender)UIPackage.CreateObject("Lobby","ShopReliveRender");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			ctrlType = GetController("ctrlType");
			btn = (GButton)GetChild("btn");
			txtGoodsName = (GTextField)GetChild("txtGoodsName");
			txtPrice = (GTextField)GetChild("txtPrice");
			txtGoldPrice = (GTextField)GetChild("txtGoldPrice");
			gGoldPrice = (GGroup)GetChild("gGoldPrice");
		}
	}
}
