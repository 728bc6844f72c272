/*
 * Button subclass from the Lobby package exposing the `cState` controller and an image `img`, both
 * looked up by name after the base button is built.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIBtnGo : GButton
    {
        public Controller cState;
        public GImage img;
        public const string URL = "ui://6vx6hl8jjs261k";

        public UIBtnGo()
        {
        }
        public static UIBtnGo CreateInstance()
        {
            return (UIBtnGo)UIPackage.CreateObject("Lobby", "BtnGo");
        }

        /// <summary>
        /// A missing controller or image leaves the matching field null rather than failing.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            cState = GetController("cState");
            img = (GImage)GetChild("img");
        }
    }
}
