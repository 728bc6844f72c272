/*
 * Button subclass from the Lobby package with two controllers, `ctrlIcon` and `ctrlRewardState`,
 * two text fields and a `GGraph` named `roleHolder`. All are bound by name once the button is
 * built.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIBtnSevenReward : GButton
    {
        public Controller ctrlIcon;
        public Controller ctrlRewardState;
        public GTextField txtDay;
        public GTextField txtDesc;
        public GGraph roleHolder;
        public const string URL = "ui://6vx6hl8jphk73k";

        public UIBtnSevenReward()
        {
        }
        public static UIBtnSevenReward CreateInstance()
        {
            return (UIBtnSevenReward)UIPackage.CreateObject("Lobby", "BtnSevenReward");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            ctrlIcon = GetController("ctrlIcon");
            ctrlRewardState = GetController("ctrlRewardState");
            txtDay = (GTextField)GetChild("txtDay");
            txtDesc = (GTextField)GetChild("txtDesc");
            // Cast to `GGraph`, so this child must be a graph in the package item or construction
            // throws.
            roleHolder = (GGraph)GetChild("roleHolder");
        }
    }
}
