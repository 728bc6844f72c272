/*
 * Guide position component from the Chameleon package; after the base construction it fetches its
 * t0 transition by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Chameleon {
	public class UIGuidePosCom: GComponent {
		public Transition t0;
		public const string URL = "ui://uav2p48amu8vn";
		
		
		public static UIGuidePosCom CreateInstance() {
			return (UIGuidePosCom)UIPackage.CreateObject("Chameleon", "GuidePosCom");
		}
		
		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);
			
			t0 = GetTransition("t0");
		}
	}
}
