/*
 * Typed wrapper for a Common package component with a background image, three buttons and a
 * `GGroup` named `gContainer`. All are bound by child name once FairyGUI constructs the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
    public class UISettingFrame : GComponent
    {
        public GImage imgBG;
        public GButton btnSound;
        public GButton btnLangue;
        public GGroup gContainer;
        public GButton btnBack;
        public const string URL = "ui://uh8u8nl4ur6m6";

        public UISettingFrame()
        {
        }
        public static UISettingFrame CreateInstance()
        {
            return (UISettingFrame)UIPackage.CreateObject("Common", "SettingFrame");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            imgBG = (GImage)GetChild("imgBG");
            btnSound = (GButton)GetChild("btnSound");
            btnLangue = (GButton)GetChild("btnLangue");
            // The group is a separate field from the buttons, so the buttons are reached directly
            // rather than through it.
            gContainer = (GGroup)GetChild("gContainer");
            btnBack = (GButton)GetChild("btnBack");
        }
    }
}
