/*
 * Button subclass from the Lobby package with one text field, `txtVideoNum`. `UIIosShopADFrame`
 * holds it as a typed child.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIBtnShopGoldViewAd : GButton
    {
        public GTextField txtVideoNum;
        public const string URL = "ui://6vx6hl8jguj55d";

        public UIBtnShopGoldViewAd()
        {
        }
        public static UIBtnShopGoldViewAd CreateInstance()
        {
            return (UIBtnShopGoldViewAd)UIPackage.CreateObject("Lobby", "BtnShopGoldViewAd");
        }

        /// <summary>
        /// If no child is named `txtVideoNum`, the field stays null.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            txtVideoNum = (GTextField)GetChild("txtVideoNum");
        }
    }
}
