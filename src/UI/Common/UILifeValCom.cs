/*
 * FairyGUI counter that shows CharModel's relive count, with a button that opens the relive shop.
 * Once base construction has bound btnAddLife and txtLife, it subscribes to LB_REFRESH_RELIVE,
 * shows the current count and logs construction. The handler ignores the message payload and
 * re-reads CharModel.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
	public class UILifeValCom : GComponent
	{
		public GButton btnAddLife;
		public GTextField txtLife;

		public const string URL = "ui://uh8u8nl4pemos";

		public UILifeValCom()
		{
		}

        override public void ConstructFromResource()
        {
            base.ConstructFromResource();

            InitControl();            
            // Runs after InitControl so a first value is drawn even if no refresh message ever
            // comes.
            RefreshReliveCnt();
            Debug.Log("====>UILifeValCom.ConstructFromResource===");
        }

        override public void Dispose()
        {
            // Removing the listener before base disposal stops later LB_REFRESH_RELIVE messages
            // from reaching a disposed text field.
            ReleaseControl();
            base.Dispose();
        }

        void InitControl()
        {
            btnAddLife.onClick.Add(OnAddLifeClick);

            Message.AddListener(MsgType.LB_REFRESH_RELIVE, OnReliveRefresh);
        }

        void ReleaseControl()
        {
            Message.RemoveListener(MsgType.LB_REFRESH_RELIVE, OnReliveRefresh);
        }

        void OnAddLifeClick(EventContext context)
        {
            WindowManager.Open(WindowId.SHOP_RELIVE);
        }

        void OnReliveRefresh(object obj)
        {
            RefreshReliveCnt();
        }

        void RefreshReliveCnt()
        {
            txtLife.text = CharModel.inst.reliveCount.ToString();
        }

        public static UILifeValCom CreateInstance()
		{
			return (UILifeValCom)UIPackage.CreateObject("Common", "LifeValCom");
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			btnAddLife = (GButton)GetChild("btnAddLife");
			txtLife = (GTextField)GetChild("txtLife");
		}
	}
}
