/*
 * Button subclass from the Lobby package exposing the `ctrlHasBuy` controller and a price text
 * field, both looked up by name during construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIBtnShopGoldNoAd : GButton
    {
        public Controller ctrlHasBuy;
        public GTextField txtPrice;
        public const string URL = "ui://6vx6hl8jguj55c";

        public UIBtnShopGoldNoAd()
        {
        }
        public static UIBtnShopGoldNoAd CreateInstance()
        {
            return (UIBtnShopGoldNoAd)UIPackage.CreateObject("Lobby", "BtnShopGoldNoAd");
        }

        /// <summary>
        /// The base button setup runs first; absent names leave the fields null.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            ctrlHasBuy = GetController("ctrlHasBuy");
            txtPrice = (GTextField)GetChild("txtPrice");
        }
    }
}
