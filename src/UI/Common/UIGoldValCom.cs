/*
 * FairyGUI counter that shows CharModel's gold, with a plus button that opens the gold shop. After
 * base construction binds txtGold and btnAddGold, it listens for LB_REFRESH_GOLD and reads the
 * value once. Each message re-reads CharModel instead of using the message payload, and Dispose
 * drops the listener.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
	public class UIGoldValCom : GComponent
	{
		public GTextField txtGold;
		public GButton btnAddGold;

		public const string URL = "ui://uh8u8nl4pemoo";

		public UIGoldValCom()
		{
		}

        override public void ConstructFromResource()
        {
            base.ConstructFromResource();

            InitControl();
            RefreshGoldVal();
        }

        override public void Dispose()
        {
            ReleaseControl();
            base.Dispose();
        }

        void InitControl()
        {
            btnAddGold.onClick.Add(OnAddGoldClick);
            
            Message.AddListener(MsgType.LB_REFRESH_GOLD, OnGoldRefresh);
        }

        void ReleaseControl()
        {
            Message.RemoveListener(MsgType.LB_REFRESH_GOLD, OnGoldRefresh);
        }

        void OnAddGoldClick(EventContext context)
        {
            WindowManager.Open(WindowId.SHOP_GOLD);
        }

        void OnGoldRefresh(object obj)
        {
            RefreshGoldVal();
        }

        void RefreshGoldVal()
        {
            // The text changes only on LB_REFRESH_GOLD, so a gold change made without that message
            // stays hidden until the next one arrives.
            txtGold.text = CharModel.inst.gold.ToString();
        }

        public static UIGoldValCom CreateInstance()
		{
			return (UIGoldValCom)UIPackage.CreateObject("Common", "GoldValCom");
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			txtGold = (GTextField)GetChild("txtGold");
			btnAddGold = (GButton)GetChild("btnAddGold");
		}
	}
}
