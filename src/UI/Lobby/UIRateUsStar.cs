/*
 * Button subclass from the Lobby package exposing one controller, `ctrlSelected`, looked up once
 * the base button is built.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIRateUsStar : GButton
    {
        public Controller ctrlSelected;
        public const string URL = "ui://6vx6hl8jx6zl68";

        public UIRateUsStar()
        {
        }
        public static UIRateUsStar CreateInstance()
        {
            return (UIRateUsStar)UIPackage.CreateObject("Lobby", "RateUsStar");
        }

        /// <summary>
        /// A missing `ctrlSelected` leaves the field null.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            ctrlSelected = GetController("ctrlSelected");
        }
    }
}
