/*
 * Maps each Common package item URL to its C# class through FairyGUI's UIObjectFactory. WinTool
 * invokes BindAll by reflection before registering the Common windows, so frames such as the ask,
 * confirm, setting and language windows are built as these classes.
 */
using FairyGUI;

namespace UI.Common {
	public class CommonBinder {
		public static void BindAll() {
			UIObjectFactory.SetPackageItemExtension(UIAdWaitingFrame.URL, typeof(UIAdWaitingFrame));
			UIObjectFactory.SetPackageItemExtension(UILangueRender.URL, typeof(UILangueRender));
			UIObjectFactory.SetPackageItemExtension(UINativeAdCom.URL, typeof(UINativeAdCom));
			UIObjectFactory.SetPackageItemExtension(UIAchievePointCom.URL, typeof(UIAchievePointCom));
			UIObjectFactory.SetPackageItemExtension(UIGoldValCom.URL, typeof(UIGoldValCom));
			UIObjectFactory.SetPackageItemExtension(UILifeValCom.URL, typeof(UILifeValCom));
			UIObjectFactory.SetPackageItemExtension(UIConfirmWindow.URL, typeof(UIConfirmWindow));
			UIObjectFactory.SetPackageItemExtension(UIBtnCommon.URL, typeof(UIBtnCommon));
			UIObjectFactory.SetPackageItemExtension(UISettingFrame.URL, typeof(UISettingFrame));
			UIObjectFactory.SetPackageItemExtension(UILangueFrame.URL, typeof(UILangueFrame));
			UIObjectFactory.SetPackageItemExtension(UIConfirmAdWindow.URL, typeof(UIConfirmAdWindow));
			UIObjectFactory.SetPackageItemExtension(UIAskWindow.URL, typeof(UIAskWindow));
		}
	}
}
