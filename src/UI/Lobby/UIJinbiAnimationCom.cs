/*
 * Typed wrapper for a Lobby component exposing a text field `txtCoin` and a transition `jinbi`,
 * looked up by name once the component is built.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIJinbiAnimationCom : GComponent
    {
        public GTextField txtCoin;
        public Transition jinbi;
        public const string URL = "ui://6vx6hl8jjsjn39";

        public UIJinbiAnimationCom()
        {
        }
        public static UIJinbiAnimationCom CreateInstance()
        {
            return (UIJinbiAnimationCom)UIPackage.CreateObject("Lobby", "JinbiAnimationCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            txtCoin = (GTextField)GetChild("txtCoin");
            // Fetched only; a name with no match yields null.
            jinbi = GetTransition("jinbi");
        }
    }
}
