/*
 * Button subclass from the Lobby package that binds a large set of children by name: a state
 * controller, a `GLoader` image, several text fields, four `UIAchieveCom` slots, a `UIRatingCom`,
 * two `UILockAnimationCom` instances, a group and the transition `xingxingAndzi`. Its typed child
 * fields depend on `LobbyBinder.BindAll` having registered those classes before this button is
 * created.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UICardCom : GButton
    {
        public Controller cState;
        public GLoader imgCard;
        public GTextField txtTitle;
        public UIAchieveCom comAchive1;
        public UIAchieveCom comAchive2;
        public UIAchieveCom comAchive3;
        public UIAchieveCom comAchive4;
        public GTextField txtRating;
        public GTextField txtTarget;
        public GTextField txtBestTime;
        public UIRatingCom comRating;
        public GImage iconCup;
        /// <summary>
        /// Typed only as `GComponent`, so button members are not reachable through this field
        /// without a further cast.
        /// </summary>
        public GComponent btnWatchAd;
        public UILockAnimationCom comLockAnim;
        public UILockAnimationCom comLock;
        public GGroup grpInfo;
        public Transition xingxingAndzi;
        public const string URL = "ui://6vx6hl8jhieh3i";

        public UICardCom()
        {
        }
        public static UICardCom CreateInstance()
        {
            return (UICardCom)UIPackage.CreateObject("Lobby", "CardCom");
        }

        /// <summary>
        /// The lookups are independent name searches, so their order here does not matter. A failed
        /// cast on any typed child aborts construction, leaving later fields unset.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            cState = GetController("cState");
            imgCard = (GLoader)GetChild("imgCard");
            txtTitle = (GTextField)GetChild("txtTitle");
            // These casts succeed only if `UIAchieveCom` was registered first; otherwise each
            // child is a plain component and the cast throws.
            comAchive1 = (UIAchieveCom)GetChild("comAchive1");
            comAchive2 = (UIAchieveCom)GetChild("comAchive2");
            comAchive3 = (UIAchieveCom)GetChild("comAchive3");
            comAchive4 = (UIAchieveCom)GetChild("comAchive4");
            txtRating = (GTextField)GetChild("txtRating");
            txtTarget = (GTextField)GetChild("txtTarget");
            txtBestTime = (GTextField)GetChild("txtBestTime");
            comRating = (UIRatingCom)GetChild("comRating");
            iconCup = (GImage)GetChild("iconCup");
            btnWatchAd = (GComponent)GetChild("btnWatchAd");
            // Both lock fields share the `UILockAnimationCom` type but are bound to different
            // children.
            comLockAnim = (UILockAnimationCom)GetChild("comLockAnim");
            comLock = (UILockAnimationCom)GetChild("comLock");
            grpInfo = (GGroup)GetChild("grpInfo");
            xingxingAndzi = GetTransition("xingxingAndzi");
        }
    }
}
