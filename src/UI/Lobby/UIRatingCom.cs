/*
 * Turns a stage finish time into a rating grade using the stage template's time thresholds, and
 * sets the cState page to match. When animation is requested, it also returns the matching
 * transition for the caller to play.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using UI.Lobby;

/// <summary>
/// UIRatingCom class.
/// </summary>
namespace UI.Lobby
{
    public class UIRatingCom : FairyGUI.GComponent
    {
        /// <summary>
        /// Declaration order gives the controller page: A=0, A_ANIM=1, S=2, S_ANIM=3, SS=4,
        /// SS_ANIM=5, SSS=6, SSS_ANIM=7.
        /// </summary>
        private enum StateControl
        {
            A,
            A_ANIM,
            S,
            S_ANIM,
            SS,
            SS_ANIM,
            SSS,
            SSS_ANIM,
        }

        public FairyGUI.Controller cState;
        public FairyGUI.Transition A;
        public FairyGUI.Transition S;
        public FairyGUI.Transition SS;
        public FairyGUI.Transition SSS;
        public const string URL = "ui://6vx6hl8jke0v2v";

        public UIRatingCom(): base()
        {
        }

        public Transition SetRating(StageTemplet stageTemplet,float finishTime,bool playAnim=false)
        {
            StateControl state = StateControl.A;
            Transition transition = null;
            if(playAnim)
            {
                state = StateControl.A_ANIM;
                transition = GetTransition("A");
            }
            // The strictest threshold is checked first, and a lower time is better, with equality
            // counting as reached. For example, with thresholds 30, 40 and 50, a time of 45 gives
            // S (S_ANIM and "S" when animating), while 60 stays A.
            if(finishTime <= stageTemplet.rating3STime)
            {
                state = StateControl.SSS;
                if(playAnim)
                {
                    state =  StateControl.SSS_ANIM;
                    transition = GetTransition("SSS");
                }
            }
            else if(finishTime <= stageTemplet.rating2STime)
            {
                state = StateControl.SS;
                if(playAnim)
                {
                    state =  StateControl.SS_ANIM;
                    transition = GetTransition("SS");
                }
            }
            else if(finishTime <= stageTemplet.ratingSTime)
            {
                state = StateControl.S;
                if(playAnim)
                {
                    state =  StateControl.S_ANIM;
                    transition = GetTransition("S");
                }
            }
            cState.SetSelectedIndex((int)state);
            // Returns null when playAnim is false. The transition is never played here.
            return transition;
        }

        public static UIRatingCom CreateInstance()
        {
            return (UIRatingCom)UIPackage.CreateObject("Lobby", "RatingCom");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The transition fields are filled here, but SetRating looks transitions up by name
            // instead.
            cState = this.GetController("cState");
            A = this.GetTransition("A");
            S = this.GetTransition("S");
            SS = this.GetTransition("SS");
            SSS = this.GetTransition("SSS");
        }
    }
}
