/*
 * FairyGUI component that shows StageModel's achievement points. FairyGUI's ConstructFromResource
 * builds the children through ConstructFromXML, which binds txtAchivePoint. Only after base
 * returns does the override subscribe to ACHIEVE_POINT_UPDATE and draw the first value; Dispose
 * unsubscribes.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
	public class UIAchievePointCom : GComponent
	{
		public GTextField txtAchivePoint;

		public const string URL = "ui://uh8u8nl4pemol";

		public UIAchievePointCom()
		{
		}

		override public void ConstructFromResource()
		{
			base.ConstructFromResource();

            InitControl();
            RefreshAchievePoint();
        }

        override public void Dispose()
        {
        	ReleaseControl();
            // Unsubscribing first keeps StageModel from calling RefreshAchievePoint on a disposed
            // text field.
            base.Dispose();
        }

        void InitControl()
        {
            StageModel.inst.AddListener(StageEvent.ACHIEVE_POINT_UPDATE, OnAchievePointUpdate);
        }

        void ReleaseControl()
        {
            StageModel.inst.RemoveListener(StageEvent.ACHIEVE_POINT_UPDATE, OnAchievePointUpdate);
        }

        void OnAchievePointUpdate(object obj)
        {
            RefreshAchievePoint();
        }

        void RefreshAchievePoint()
        {
            txtAchivePoint.text = StageModel.inst.achievePoint.ToString();
        }

        public static UIAchievePointCom CreateInstance()
        {
            // Creates the AchievePointCom item from the Common package; the cast needs that item
            // to be bound to this class.
            return (UIAchievePointCom)UIPackage.CreateObject("Common", "AchievePointCom");
        }

        override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            txtAchivePoint = (GTextField)GetChild("txtAchivePoint");
        }
    }
}
