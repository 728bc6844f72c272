/*
 * Button subclass from the Common package that exposes one text field, `txtLangue`, looked up by
 * name when the button is built.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
    public class UILangueRender : GButton
    {
        public GTextField txtLangue;
        public const string URL = "ui://uh8u8nl4j7k7j";

        public UILangueRender()
        {
        }
        public static UILangueRender CreateInstance()
        {
            return (UILangueRender)UIPackage.CreateObject("Common", "LangueRender");
        }

        /// <summary>
        /// Runs after the base `GButton` setup; if no child named `txtLangue` exists, the field
        /// stays null.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            txtLangue = (GTextField)GetChild("txtLangue");
        }
    }
}
