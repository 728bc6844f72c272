/*
 * Typed wrapper for a Common package component holding a background image, a close button and the
 * `lstLangue` list. Each is bound by child name during construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
    public class UILangueFrame : GComponent
    {
        public GImage imgBG;
        public GButton btnClose;
        public GList lstLangue;
        public const string URL = "ui://uh8u8nl4ur6mi";

        public UILangueFrame()
        {
        }
        public static UILangueFrame CreateInstance()
        {
            return (UILangueFrame)UIPackage.CreateObject("Common", "LangueFrame");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            imgBG = (GImage)GetChild("imgBG");
            btnClose = (GButton)GetChild("btnClose");
            // The list is cast to `GList`, so a child of another type with this name makes
            // construction throw.
            lstLangue = (GList)GetChild("lstLangue");
        }
    }
}
