/*
 * Guide component from the Chameleon package; after the base construction it fetches its cGuide
 * controller by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Chameleon {
	public class UIGuideCom: GComponent {
		public Controller cGuide;
		public const string URL = "ui://uav2p48amu8vl";
		
		
		public static UIGuideCom CreateInstance() {
			return (UIGuideCom)UIPackage.CreateObject("Chameleon", "GuideCom");
		}
		
		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);
			
			cGuide = GetController("cGuide");
		}
	}
}
