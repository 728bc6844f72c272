/*
 * Wraps a FairyGUI component from the Common package in a typed class, so callers reach its state
 * controller, close button and transition `t0` through fields rather than by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
    public class UIAdWaitingFrame : GComponent
    {
        public Controller ctrlState;
        public GButton btnClose;
        public Transition t0;
        public const string URL = "ui://uh8u8nl4aeda1m";

        public UIAdWaitingFrame()
        {
        }
        /// <summary>
        /// The cast succeeds only when `URL` has been mapped to this class with
        /// `UIObjectFactory.SetPackageItemExtension` before creation; otherwise the cast throws
        /// `InvalidCastException`.
        /// </summary>
        public static UIAdWaitingFrame CreateInstance()
        {
            return (UIAdWaitingFrame)UIPackage.CreateObject("Common", "AdWaitingFrame");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            ctrlState = GetController("ctrlState");
            btnClose = (GButton)GetChild("btnClose");
            t0 = GetTransition("t0");
        }
    }
}
