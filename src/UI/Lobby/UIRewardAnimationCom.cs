/*
 * Typed wrapper for a Lobby component binding a `ctrlState` controller, a `guang` image, eight
 * numbered images in two sets of four and two transitions, `huoqu_jinbi` and `huoqu_relive`, all
 * by name at construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIRewardAnimationCom : GComponent
    {
        public Controller ctrlState;
        public GImage guang;
        public GImage jinbi_0;
        public GImage jinbi_3;
        public GImage jinbi_2;
        public GImage jinbi_1;
        public GImage relive_0;
        public GImage relive_1;
        public GImage relive_2;
        public GImage relive_3;
        public Transition huoqu_jinbi;
        public Transition huoqu_relive;
        public const string URL = "ui://6vx6hl8je8cj49";

        public UIRewardAnimationCom()
        {
        }
        public static UIRewardAnimationCom CreateInstance()
        {
            return (UIRewardAnimationCom)UIPackage.CreateObject("Lobby", "RewardAnimationCom");
        }

        /// <summary>
        /// Each field is found by name, so the order of the assignments has no effect. The `jinbi`
        /// images are assigned out of numeric order without changing which child each field gets.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            ctrlState = GetController("ctrlState");
            guang = (GImage)GetChild("guang");
            // Each numbered field maps to the child with the same suffix. For example, `jinbi_3`
            // holds the child named `jinbi_3`, whatever its position in the list.
            jinbi_0 = (GImage)GetChild("jinbi_0");
            jinbi_3 = (GImage)GetChild("jinbi_3");
            jinbi_2 = (GImage)GetChild("jinbi_2");
            jinbi_1 = (GImage)GetChild("jinbi_1");
            relive_0 = (GImage)GetChild("relive_0");
            relive_1 = (GImage)GetChild("relive_1");
            relive_2 = (GImage)GetChild("relive_2");
            relive_3 = (GImage)GetChild("relive_3");
            // `GetTransition` returns null for a name that is not in the package item.
            huoqu_jinbi = GetTransition("huoqu_jinbi");
            huoqu_relive = GetTransition("huoqu_relive");
        }
    }
}
