/*
 * Typed wrapper for a Lobby component that binds a `ctrlState` controller, a `UIWindowBgImg`
 * child, a star list, a group, an image, two text fields, three buttons and two transitions,
 * `tFadeIn` and `tGuide`. The typed `frame` child needs its class registered by
 * `LobbyBinder.BindAll` before creation.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIRateUsFrame : GComponent
    {
        public Controller ctrlState;
        public UIWindowBgImg frame;
        public GButton btnRate;
        public GList lstStar;
        public GGroup gContainer;
        public GImage imgFinger;
        public GTextField txtTitle;
        public GButton btnSendMail;
        public GTextField txtContent;
        public GButton btnClose;
        public Transition tFadeIn;
        public Transition tGuide;
        public const string URL = "ui://6vx6hl8jx6zl60";

        public UIRateUsFrame()
        {
        }
        public static UIRateUsFrame CreateInstance()
        {
            return (UIRateUsFrame)UIPackage.CreateObject("Lobby", "RateUsFrame");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            ctrlState = GetController("ctrlState");
            // Cast to `UIWindowBgImg`, so an unregistered type makes construction throw here, and
            // every field assigned after this line stays unset.
            frame = (UIWindowBgImg)GetChild("frame");
            btnRate = (GButton)GetChild("btnRate");
            // The list is fetched as `GList`; its items are not typed here.
            lstStar = (GList)GetChild("lstStar");
            gContainer = (GGroup)GetChild("gContainer");
            imgFinger = (GImage)GetChild("imgFinger");
            txtTitle = (GTextField)GetChild("txtTitle");
            btnSendMail = (GButton)GetChild("btnSendMail");
            txtContent = (GTextField)GetChild("txtContent");
            btnClose = (GButton)GetChild("btnClose");
            // Transitions are looked up separately from children, so they can share names with
            // children without clashing.
            tFadeIn = GetTransition("tFadeIn");
            tGuide = GetTransition("tGuide");
        }
    }
}
