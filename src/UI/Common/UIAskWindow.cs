/*
 * Typed wrapper for a Common package component with a text field and two buttons, `btnConfirm` and
 * `btnCancel`; the fields are filled by name when FairyGUI constructs it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
    public class UIAskWindow : GComponent
    {
        public GTextField txtContent;
        public GButton btnConfirm;
        public GButton btnCancel;
        public const string URL = "ui://uh8u8nl4z7rcw";

        public UIAskWindow()
        {
        }
        public static UIAskWindow CreateInstance()
        {
            return (UIAskWindow)UIPackage.CreateObject("Common", "AskWindow");
        }

        /// <summary>
        /// FairyGUI calls this after building the children. A missing name leaves its field null,
        /// and a child of another type makes the cast throw.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            txtContent = (GTextField)GetChild("txtContent");
            btnConfirm = (GButton)GetChild("btnConfirm");
            btnCancel = (GButton)GetChild("btnCancel");
        }
    }
}
