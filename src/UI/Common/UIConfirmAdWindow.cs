/*
 * Typed wrapper for a Common package component with a content text field and two buttons. The
 * fields are bound to children named `btnComfirm` and `btnColse`.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
    public class UIConfirmAdWindow : GComponent
    {
        public GTextField txtContent;
        public GButton btnComfirm;
        public GButton btnColse;
        public const string URL = "ui://uh8u8nl4z7rc13";

        public UIConfirmAdWindow()
        {
        }
        public static UIConfirmAdWindow CreateInstance()
        {
            return (UIConfirmAdWindow)UIPackage.CreateObject("Common", "ConfirmAdWindow");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Each lookup uses the child's exact name, so these strings must match the package
            // item letter for letter.
            txtContent = (GTextField)GetChild("txtContent");
            btnComfirm = (GButton)GetChild("btnComfirm");
            btnColse = (GButton)GetChild("btnColse");
        }
    }
}
