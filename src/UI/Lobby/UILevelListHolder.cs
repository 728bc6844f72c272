/*
 * Typed wrapper for a Lobby component that holds one `GList`, `lstLevel`. `UISelectLevel` holds it
 * as a typed child.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UILevelListHolder : GComponent
    {
        public GList lstLevel;
        public const string URL = "ui://6vx6hl8jxmv73u";

        public UILevelListHolder()
        {
        }
        public static UILevelListHolder CreateInstance()
        {
            return (UILevelListHolder)UIPackage.CreateObject("Lobby", "LevelListHolder");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws if the child named `lstLevel` is not a list.
            lstLevel = (GList)GetChild("lstLevel");
        }
    }
}
