/*
 * Maps each Chameleon package item URL to its C# class through FairyGUI's UIObjectFactory, so
 * objects created from those items are built as these classes; this must run before any of them is
 * created.
 */
using FairyGUI;

namespace UI.Chameleon {
	public class ChameleonBinder {
		public static void BindAll() {
			UIObjectFactory.SetPackageItemExtension(UIGuideCom.URL, typeof(UIGuideCom));
			UIObjectFactory.SetPackageItemExtension(UIGuidePosCom.URL, typeof(UIGuidePosCom));
			UIObjectFactory.SetPackageItemExtension(UIGameUIFrame.URL, typeof(UIGameUIFrame));
			UIObjectFactory.SetPackageItemExtension(UIRunProgressCom.URL, typeof(UIRunProgressCom));
			UIObjectFactory.SetPackageItemExtension(UIReliveAskCom.URL, typeof(UIReliveAskCom));
		}
	}
}
