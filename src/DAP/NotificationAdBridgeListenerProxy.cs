/*
 * Implements an Android callback interface so Java can report a notification ad result, which is
 * read and forwarded to NotificationAd.Callback on the main thread.
 */
using UnityEngine;

namespace DAP
{
    //******广告Bridge回调*********
    class NotificationAdBridgeListenerProxy: AndroidJavaProxy
    {
        public NotificationAdBridgeListenerProxy() : base("com.dianxinos.outerads.ad.notification.INotificationCallback") { 
        }
        //JNI调用
        void result(AndroidJavaObject adResult) {  
        UnityMainThreadDispatcher.Instance().Enqueue(() => {
            bool isImpressed = adResult.Call<bool>("isSuccessfulView");
            bool isCtaClicked = adResult.Call<bool>("isCallToActionClicked");
            // With no callback set, the result is dropped.
            if (NotificationAd.Callback!=null) {
                NotificationAd.Callback(isImpressed, isCtaClicked);
            }
        });  
    }
    }
}
