/*
 * Typed wrapper for a Lobby component with a single text field, `txtLoading`, bound by name when
 * FairyGUI constructs it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIPreloadFrame : GComponent
    {
        public GTextField txtLoading;
        public const string URL = "ui://6vx6hl8jiw7q21";

        public UIPreloadFrame()
        {
        }
        public static UIPreloadFrame CreateInstance()
        {
            return (UIPreloadFrame)UIPackage.CreateObject("Lobby", "PreloadFrame");
        }

        /// <summary>
        /// If the child is missing, the field stays null.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            txtLoading = (GTextField)GetChild("txtLoading");
        }
    }
}
