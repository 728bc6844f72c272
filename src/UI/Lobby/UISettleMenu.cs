/*
 * Code-behind for the Lobby package's SettleMenu component. CreateInstance builds it from the
 * package, then ConstructFromXML binds each named controller, child and transition to a typed
 * public field, so other code can set its texts and drive its child components. The fields stay
 * null until construction finishes, so read them only on an instance that has been through
 * CreateInstance or the package loader.
 */
namespace UI.Lobby
{
	using FairyGUI;
	
	public class UISettleMenu : GComponent
	{
		public Controller cState;
		public GGraph holderYanhuaR;
		public GGraph holderYanhuaY;
		public GTextField levelName;
		public GTextField txtBestTime;
		public GTextField txtFinishTime;
		public GTextField txtBestRecordTip;
		public GComponent comNativeAd;
		public UIRatingCom comRating;
		public GTextField txtNextRecord;
		public GButton btnWatchTryFree;
		public UIAchieveCom comAchive1;
		public UIAchieveCom comAchive2;
		public UIAchieveCom comAchive3;
		public GTextField txtAchieve1;
		public GTextField txtAchieve2;
		public UIJinbiAnimationCom achieve1Coin;
		public UIJinbiAnimationCom achieve2Coin;
		public UIJinbiAnimationCom achieve3Coin;
		public UIJinbiAnimationCom ratingCoin;
		public UIJinbiAnimationCom doubleCoin;
		public GButton btnRestart;
		public GButton btnContinue;
		public GComponent btnWatchDouble;
		public Transition anniu_FX1;
		public const string URL = "ui://6vx6hl8jjr41k";
		
		public static UISettleMenu CreateInstance()
		{
			// Asks the Lobby package to build the SettleMenu component. The cast succeeds only
			// when the created object is of this class; otherwise it throws InvalidCastException.
			return (UISettleMenu)UIPackage.CreateObject("Lobby","SettleMenu");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// The base call builds the children, controllers and transitions from the package
			// data, so it must run before any lookup below.
			base.ConstructFromXML(xml);
			cState = GetController("cState");
			// Each lookup is by name. An explicit cast throws if the child has another type, while
			// a null result just leaves the field null.
			holderYanhuaR = (GGraph)GetChild("holderYanhuaR");
			holderYanhuaY = (GGraph)GetChild("holderYanhuaY");
			levelName = (GTextField)GetChild("levelName");
			txtBestTime = (GTextField)GetChild("txtBestTime");
			txtFinishTime = (GTextField)GetChild("txtFinishTime");
			txtBestRecordTip = (GTextField)GetChild("txtBestRecordTip");
			comNativeAd = (GComponent)GetChild("comNativeAd");
			comRating = (UIRatingCom)GetChild("comRating");
			txtNextRecord = (GTextField)GetChild("txtNextRecord");
			btnWatchTryFree = (GButton)GetChild("btnWatchTryFree");
			comAchive1 = (UIAchieveCom)GetChild("comAchive1");
			comAchive2 = (UIAchieveCom)GetChild("comAchive2");
			comAchive3 = (UIAchieveCom)GetChild("comAchive3");
			txtAchieve1 = (GTextField)GetChild("txtAchieve1");
			txtAchieve2 = (GTextField)GetChild("txtAchieve2");
			achieve1Coin = (UIJinbiAnimationCom)GetChild("achieve1Coin");
			achieve2Coin = (UIJinbiAnimationCom)GetChild("achieve2Coin");
			achieve3Coin = (UIJinbiAnimationCom)GetChild("achieve3Coin");
			ratingCoin = (UIJinbiAnimationCom)GetChild("ratingCoin");
			doubleCoin = (UIJinbiAnimationCom)GetChild("doubleCoin");
			btnRestart = (GButton)GetChild("btnRestart");
			btnContinue = (GButton)GetChild("btnContinue");
			btnWatchDouble = (GComponent)GetChild("btnWatchDouble");
			anniu_FX1 = GetTransition("anniu_FX1");
		}
	}
}
