/*
 * Run progress component from the Chameleon package; after the base construction it fetches its
 * imgHead image by name, and the game frame holds it as pgsRun.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Chameleon {
	public class UIRunProgressCom: GComponent {
		public GImage imgHead;
		public const string URL = "ui://uav2p48anrqma";
		
		
		public static UIRunProgressCom CreateInstance() {
			return (UIRunProgressCom)UIPackage.CreateObject("Chameleon", "RunProgressCom");
		}
		
		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);
			
			imgHead = (GImage)GetChild("imgHead");
		}
	}
}
