/*
 * Typed wrapper for a Lobby component with a `ctrlState` controller, two text fields and a
 * `GLoader` named `targetState`. The fields are resolved by name at construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class UIGameTarget : GComponent
    {
        public Controller ctrlState;
        public GTextField txtTarget;
        public GLoader targetState;
        public GTextField txtProgress;
        public const string URL = "ui://6vx6hl8jjr41d";

        public UIGameTarget()
        {
        }
        public static UIGameTarget CreateInstance()
        {
            return (UIGameTarget)UIPackage.CreateObject("Lobby", "GameTarget");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            ctrlState = GetController("ctrlState");
            txtTarget = (GTextField)GetChild("txtTarget");
            // Cast to `GLoader`, so the child must be a loader in the package item.
            targetState = (GLoader)GetChild("targetState");
            txtProgress = (GTextField)GetChild("txtProgress");
        }
    }
}
