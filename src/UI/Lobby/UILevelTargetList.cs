/*
 * Displays the current level's targets as a list. ConstructFromXML binds lstTargets, and
 * ConstructFromResource then sets the renderer and item count from StageAchieveManager. Each row
 * shows the description and progress of the achievement at the same index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using UI.Lobby;

/// <summary>
/// UILevelTargetList class.
/// </summary>
namespace UI.Lobby
{
    public class UILevelTargetList : FairyGUI.GComponent
    {
        public FairyGUI.GList lstTargets;
        public const string URL = "ui://6vx6hl8jtbdou";

        public UILevelTargetList(): base()
        {
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Runs after the base call because FairyGUI's ConstructFromResource calls
            // ConstructFromXML, which binds lstTargets.
            InitView();
        }

        private void InitView()
        {
            lstTargets.itemRenderer = OnItemRender;
            // The renderer is set before numItems, because setting the count is what draws the
            // rows.
            lstTargets.numItems = StageAchieveManager.inst.GetLevelTargerCnt();
        }

        private void OnItemRender(int index,GObject obj)
        {
            UIGameTarget uiTarget = obj as UIGameTarget;
            // Rows that are not UIGameTarget are skipped without being filled in.
            if(uiTarget == null)
                return;
            StageAchieve achieve = StageAchieveManager.inst.GetAchieve(index);
            uiTarget.txtTarget.text = achieve.GetDescription();
            uiTarget.txtProgress.text = achieve.GetTargetProgress();
        }
        
        public static UILevelTargetList CreateInstance()
        {
            return (UILevelTargetList)UIPackage.CreateObject("Lobby", "LevelTargetList");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            lstTargets = (FairyGUI.GList)this.GetChild("lstTargets");
        }
    }
}
