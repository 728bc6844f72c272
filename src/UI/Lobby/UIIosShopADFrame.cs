/*
 * Typed wrapper for a Lobby component with a close button and a typed `UIBtnShopGoldViewAd` child,
 * both bound by name at construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIIosShopADFrame : GComponent
    {
        public GButton btnClose;
        public UIBtnShopGoldViewAd btnViewAd;
        public const string URL = "ui://6vx6hl8jn2m06k";

        public UIIosShopADFrame()
        {
        }
        public static UIIosShopADFrame CreateInstance()
        {
            return (UIIosShopADFrame)UIPackage.CreateObject("Lobby", "IosShopADFrame");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            btnClose = (GButton)GetChild("btnClose");
            // Requires `UIBtnShopGoldViewAd` to be registered before creation, or this cast
            // throws.
            btnViewAd = (UIBtnShopGoldViewAd)GetChild("btnViewAd");
        }
    }
}
