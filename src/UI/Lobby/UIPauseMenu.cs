/*
 * Typed wrapper for a Lobby component that binds a `cState` controller, two text fields, three
 * buttons, a `UIRatingCom`, three `UIAchieveCom` slots, two achievement text fields and a
 * `comNativeAd` component. The typed children rely on `LobbyBinder.BindAll` running before this
 * component is created.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIPauseMenu : GComponent
    {
        public Controller cState;
        public GTextField txtStageName;
        public GTextField txtBestTime;
        public GButton btnHome;
        public GButton btnRestart;
        public GButton btnContinue;
        public UIRatingCom comRating;
        public UIAchieveCom comAchive1;
        public UIAchieveCom comAchive2;
        public UIAchieveCom comAchive3;
        public GTextField txtAchieve1;
        public GTextField txtAchieve2;
        /// <summary>
        /// Typed as a plain `GComponent`, so only component members are available through it.
        /// </summary>
        public GComponent comNativeAd;
        public const string URL = "ui://6vx6hl8jjr415";

        public UIPauseMenu()
        {
        }
        public static UIPauseMenu CreateInstance()
        {
            return (UIPauseMenu)UIPackage.CreateObject("Lobby", "PauseMenu");
        }

        /// <summary>
        /// Each field is found by its exact child name. A typed child whose class was not
        /// registered makes its cast throw and stops construction at that point.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            cState = GetController("cState");
            txtStageName = (GTextField)GetChild("txtStageName");
            txtBestTime = (GTextField)GetChild("txtBestTime");
            btnHome = (GButton)GetChild("btnHome");
            btnRestart = (GButton)GetChild("btnRestart");
            btnContinue = (GButton)GetChild("btnContinue");
            // This cast needs `UIRatingCom` registered before creation.
            comRating = (UIRatingCom)GetChild("comRating");
            comAchive1 = (UIAchieveCom)GetChild("comAchive1");
            comAchive2 = (UIAchieveCom)GetChild("comAchive2");
            comAchive3 = (UIAchieveCom)GetChild("comAchive3");
            txtAchieve1 = (GTextField)GetChild("txtAchieve1");
            txtAchieve2 = (GTextField)GetChild("txtAchieve2");
            comNativeAd = (GComponent)GetChild("comNativeAd");
        }
    }
}
