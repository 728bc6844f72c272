/*
 * Typed wrapper for a Lobby component with a `UILevelListHolder` child, three buttons and three
 * plain `GComponent` children. All are bound by name once FairyGUI builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UISelectLevel : GComponent
    {
        /// <summary>
        /// Reaching the level list means going through this holder's `lstLevel` field, because this
        /// class keeps no direct list field.
        /// </summary>
        public UILevelListHolder levelListHolder;
        public GButton btnRank;
        public GButton btnSetting;
        public GButton btnShop;
        public GComponent comAchievePoint;
        public GComponent comLifeVal;
        public GComponent comGoldVal;
        public const string URL = "ui://6vx6hl8jjlfgo";

        public UISelectLevel()
        {
        }
        public static UISelectLevel CreateInstance()
        {
            return (UISelectLevel)UIPackage.CreateObject("Lobby", "SelectLevel");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Needs `UILevelListHolder` registered before creation, or this cast throws and the
            // button fields stay unset.
            levelListHolder = (UILevelListHolder)GetChild("levelListHolder");
            btnRank = (GButton)GetChild("btnRank");
            btnSetting = (GButton)GetChild("btnSetting");
            btnShop = (GButton)GetChild("btnShop");
            // These three are typed only as `GComponent`, so any fields of their own are reached
            // by name, not through typed members.
            comAchievePoint = (GComponent)GetChild("comAchievePoint");
            comLifeVal = (GComponent)GetChild("comLifeVal");
            comGoldVal = (GComponent)GetChild("comGoldVal");
        }
    }
}
