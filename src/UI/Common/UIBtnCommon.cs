/*
 * Button subclass for a Common package item that exposes only its `ctrlType` controller, filled
 * once the button is built.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
    public class UIBtnCommon : GButton
    {
        public Controller ctrlType;
        public const string URL = "ui://uh8u8nl4u7ss1b";

        public UIBtnCommon()
        {
        }
        public static UIBtnCommon CreateInstance()
        {
            return (UIBtnCommon)UIPackage.CreateObject("Common", "BtnCommon");
        }

        /// <summary>
        /// The base call runs first so `GButton` finishes its own setup before the controller
        /// lookup; an absent `ctrlType` leaves the field null.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            ctrlType = GetController("ctrlType");
        }
    }
}
