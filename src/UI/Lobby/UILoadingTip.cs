/*
 * Typed wrapper for a Lobby component with an image controller `ctrlImg`, a description text field
 * and a button `btnGet`, bound by name during construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UILoadingTip : GComponent
    {
        public Controller ctrlImg;
        public GTextField txtDesc;
        public GButton btnGet;
        public const string URL = "ui://6vx6hl8jpxpj4l";

        public UILoadingTip()
        {
        }
        public static UILoadingTip CreateInstance()
        {
            return (UILoadingTip)UIPackage.CreateObject("Lobby", "LoadingTip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // `GetController` returns null for an absent name, leaving the field unset.
            ctrlImg = GetController("ctrlImg");
            txtDesc = (GTextField)GetChild("txtDesc");
            btnGet = (GButton)GetChild("btnGet");
        }
    }
}
