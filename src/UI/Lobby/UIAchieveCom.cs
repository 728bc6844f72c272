/*
 * Typed wrapper for a Lobby component holding a controller `cState`, an image `imgStar` and two
 * transitions, `star_huode` and `star_jiesuo`. It appears as a child of `UICardCom` and
 * `UIPauseMenu`.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIAchieveCom : GComponent
    {
        public Controller cState;
        public GImage imgStar;
        public Transition star_huode;
        public Transition star_jiesuo;
        public const string URL = "ui://6vx6hl8jjs261n";

        public UIAchieveCom()
        {
        }
        public static UIAchieveCom CreateInstance()
        {
            return (UIAchieveCom)UIPackage.CreateObject("Lobby", "AchieveCom");
        }

        /// <summary>
        /// The transitions are only fetched here. `GetTransition` gives null for an absent name.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            cState = GetController("cState");
            imgStar = (GImage)GetChild("imgStar");
            star_huode = GetTransition("star_huode");
            star_jiesuo = GetTransition("star_jiesuo");
        }
    }
}
