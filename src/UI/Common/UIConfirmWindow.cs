/*
 * Typed wrapper for a Common package component holding a content text field and a single close
 * button, looked up by name at construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
    public class UIConfirmWindow : GComponent
    {
        public GTextField txtContent;
        public GButton btnClose;
        public const string URL = "ui://uh8u8nl4ttt41k";

        public UIConfirmWindow()
        {
        }
        public static UIConfirmWindow CreateInstance()
        {
            return (UIConfirmWindow)UIPackage.CreateObject("Common", "ConfirmWindow");
        }

        /// <summary>
        /// Runs once, after FairyGUI has created the children; a name with no match leaves its
        /// field null.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            txtContent = (GTextField)GetChild("txtContent");
            btnClose = (GButton)GetChild("btnClose");
        }
    }
}
