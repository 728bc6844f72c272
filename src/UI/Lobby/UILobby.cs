/*
 * Binds the lobby's start button, which opens the level-select window when clicked.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using UI.Lobby;

/// <summary>
/// UILobby class.
/// </summary>
namespace UI.Lobby
{
    public class UILobby : FairyGUI.GComponent
    {
        public FairyGUI.GButton btnStart;
        public const string URL = "ui://6vx6hl8jltay0";

        public UILobby(): base()
        {
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // btnStart has already been bound by ConstructFromXML during the base call, so the
            // handler can be attached here.
            InitControl();
        }


        private void InitControl()
        {
            btnStart.onClick.Add(LoadGameScene);
        }

        private void ReleaseControl()
        {

        }

        public override void Dispose()
        {
            base.Dispose();
            // ReleaseControl is empty, so this adds nothing to the base disposal.
            ReleaseControl();
        }

        private void LoadGameScene()
        {
            WindowManager.Open(WindowId.SELECT_LEVEL);

            if(SevenRewardTool.inst.IsSevenRewardAvailable())
            {
            }
        }

        public static UILobby CreateInstance()
        {
            return (UILobby)UIPackage.CreateObject("Lobby", "Lobby");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            btnStart = (FairyGUI.GButton)this.GetChild("btnStart");
        }
    }
}
