/*
 * Typed wrapper for a Lobby component exposing a number text field and the transition `jiesuo`.
 * `UICardCom` holds two instances of it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UILockAnimationCom : GComponent
    {
        public GTextField txtNum;
        public Transition jiesuo;
        public const string URL = "ui://6vx6hl8jljmh4f";

        public UILockAnimationCom()
        {
        }
        public static UILockAnimationCom CreateInstance()
        {
            return (UILockAnimationCom)UIPackage.CreateObject("Lobby", "LockAnimationCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            txtNum = (GTextField)GetChild("txtNum");
            // Only fetched here; a name with no match gives null.
            jiesuo = GetTransition("jiesuo");
        }
    }
}
