/*
 * FairyGUI component whose adCanvs graph marks the area for a native ad. At construction it
 * registers an added-to-stage handler that removes itself, and on disposal it disposes _wrapper if
 * one is set.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Common
{
	public class UINativeAdCom : GComponent
	{
		public GGraph adCanvs;

		public const string URL = "ui://uh8u8nl4k7b3v";

        GoWrapper _wrapper;

		public UINativeAdCom()
		{
		}

		override public void ConstructFromResource()
		{
			base.ConstructFromResource();

			onAddedToStage.Add(OnAddedToStage);
        }

        override public void Dispose()
        {
            if (_wrapper != null)
            {
                _wrapper.Dispose();
                _wrapper = null;
            }
            
        	base.Dispose();
        }

        void OnAddedToStage(EventContext context)
        {
            // Unhooking here means the handler runs only the first time the component reaches the
            // stage.
            onAddedToStage.Remove(OnAddedToStage);
        }

        void ShowFBNative()
        {
        }

        public static UINativeAdCom CreateInstance()
		{
			return (UINativeAdCom)UIPackage.CreateObject("Common", "NativeAdCom");
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adCanvs = (GGraph)GetChild("adCanvs");
		}
	}
}
