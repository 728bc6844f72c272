/*
 * Typed view of the in-game frame component. CreateInstance builds it from the Chameleon package,
 * and FairyGUI then calls ConstructFromXML, which fills the fields with the named controller and
 * children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Chameleon {
	public class UIGameUIFrame: GComponent {
		public Controller cState;
		public GProgressBar barItemTimer;
		public GTextField txtTimer;
		public GButton btnPause;
		public GImage countdown;
		public UIRunProgressCom pgsRun;
		public UIReliveAskCom comAsk;
		public GTextField txtLifeNum;
		public GImage iconSoccer;
		public GTextField txtSoccerProgress;
		public UIGuideCom comGuide;
		public GGraph blackTop;
		public GGraph blackBottom;
		public const string URL = "ui://uav2p48an6nc3";
		
		
		public static UIGameUIFrame CreateInstance() {
			return (UIGameUIFrame)UIPackage.CreateObject("Chameleon", "GameUIFrame");
		}
		
		public override void ConstructFromXML(XML xml) {
			// The base call builds the children first, which the lookups below need.
			base.ConstructFromXML(xml);
			
			cState = GetController("cState");
			barItemTimer = (GProgressBar)GetChild("barItemTimer");
			txtTimer = (GTextField)GetChild("txtTimer");
			btnPause = (GButton)GetChild("btnPause");
			countdown = (GImage)GetChild("countdown");
			// Casts to custom classes work only if ChameleonBinder.BindAll ran before creation;
			// otherwise the child is a plain GComponent and the cast throws.
			pgsRun = (UIRunProgressCom)GetChild("pgsRun");
			comAsk = (UIReliveAskCom)GetChild("comAsk");
			txtLifeNum = (GTextField)GetChild("txtLifeNum");
			iconSoccer = (GImage)GetChild("iconSoccer");
			txtSoccerProgress = (GTextField)GetChild("txtSoccerProgress");
			comGuide = (UIGuideCom)GetChild("comGuide");
			blackTop = (GGraph)GetChild("blackTop");
			blackBottom = (GGraph)GetChild("blackBottom");
		}
	}
}
