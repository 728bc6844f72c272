/*
 * Code-behind for the Lobby ShopRunnerCom component: CreateInstance builds it from the package,
 * and ConstructFromXML binds three controllers, a graph holder, buy, selected and select buttons
 * with their groups, and price, detail and name texts to public fields. Each cast throws if the
 * package item under that name has another type.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UIShopRunnerCom : GComponent
	{
		public Controller ctrlState;
		public Controller ctrlType;
		public Controller ctrlSaleType;
		public GGraph holderRunner;
		public GButton btnBuy;
		public GTextField txtPrice;
		public GTextField txtGoldPrice;
		public GGroup gPrice;
		public GButton btnSelected;
		public GGroup gSelected;
		public GButton btnSelect;
		public GGroup gSelect;
		public GTextField txtDetail;
		public GTextField txtName;
		public const string URL = "ui://6vx6hl8js3ea40";
		
		public static UIShopRunnerCom CreateInstance()
		{
			return (UIShopRunnerCom)UIPackage.CreateObject("Lobby","ShopRunnerCom");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// The controllers are read before the children, but order among these lookups does not
			// matter because the base call has already built everything.
			ctrlState = GetController("ctrlState");
			ctrlType = GetController("ctrlType");
			ctrlSaleType = GetController("ctrlSaleType");
			holderRunner = (GGraph)GetChild("holderRunner");
			btnBuy = (GButton)GetChild("btnBuy");
			txtPrice = (GTextField)GetChild("txtPrice");
			txtGoldPrice = (GTextField)GetChild("txtGoldPrice");
			gPrice = (GGroup)GetChild("gPrice");
			btnSelected = (GButton)GetChild("btnSelected");
			gSelected = (GGroup)GetChild("gSelected");
			btnSelect = (GButton)GetChild("btnSelect");
			gSelect = (GGroup)GetChild("gSelect");
			txtDetail = (GTextField)GetChild("txtDetail");
			txtName = (GTextField)GetChild("txtName");
		}
	}
}
