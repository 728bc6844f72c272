/*
 * Declares the shared types for two ad namespaces: enums, callback delegate types and small bridge
 * interfaces, with no logic of their own. In AudienceNetwork, each ad format has public callbacks
 * that take nothing or an error string, and internal "External" callbacks that also carry an int
 * uniqueId. In DAP, some failures are reported as a string message and others as an int code. Both
 * namespaces declare their own AdPosition enum, so a file that imports both must qualify which one
 * it means.
 */
using UnityEngine;

namespace AudienceNetwork
{
        /// <summary>
        /// CUSTOM sits at 0 here, while DAP.AdPosition puts Top at 0, so converting between the two
        /// enums through their int values moves each position.
        /// </summary>
        public enum AdPosition
        {
            CUSTOM,
            TOP,
            BOTTOM
        }
        
        public enum AdSize
        {
            BANNER_HEIGHT_50,
            BANNER_HEIGHT_90,
            RECTANGLE_HEIGHT_250
        }
        
        
        public delegate void FBAdViewBridgeCallback();

        public delegate void FBAdViewBridgeErrorCallback( string error );

        /// <summary>
        /// The internal variants put uniqueId first and then the error, unlike the public error
        /// callbacks, which take only the string.
        /// </summary>
        internal delegate void FBAdViewBridgeErrorExternalCallback( int uniqueId, string error );

        internal delegate void FBAdViewBridgeExternalCallback( int uniqueId );

        public delegate void FBInterstitialAdBridgeCallback();

        public delegate void FBInterstitialAdBridgeErrorCallback( string error );

        internal delegate void FBInterstitialAdBridgeErrorExternalCallback( int uniqueId, string error );

        internal delegate void FBInterstitialAdBridgeExternalCallback( int uniqueId );

        public delegate void FBNativeAdBridgeCallback();

        public delegate void FBNativeAdBridgeErrorCallback( string error );

        internal delegate void FBNativeAdBridgeErrorExternalCallback( int uniqueId, string error );

        internal delegate void FBNativeAdBridgeExternalCallback( int uniqueId );

        /// <summary>
        /// Unlike the other callbacks, validation reports only a single pass or fail flag.
        /// </summary>
        public delegate void FBNativeAdHandlerValidationCallback( bool success );

        public delegate void FBRewardedVideoAdBridgeCallback();

        public delegate void FBRewardedVideoAdBridgeErrorCallback( string error );

        internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback( int uniqueId, string error );

        internal delegate void FBRewardedVideoAdBridgeExternalCallback( int uniqueId );
        
        /// <summary>
        /// Settings go through two one-string calls, one for a test device ID and one for a URL
        /// prefix.
        /// </summary>
        internal interface IAdSettingsBridge  {

		void addTestDevice( string deviceID );

		void setUrlPrefix( string urlPrefix );
	}
}


namespace DAP
{
        public enum AdPosition
        {
            Top = 0,
            Bottom = 1,
        };
        
        public delegate void DAPBannerAdCallback();

        public delegate void DAPBannerAdErrorCallback(string errorMessage);

        public delegate void DAPDLVideoAdCallback();

        public delegate void DAPDLVideoAdErrorCallback(string errorMessage);
        
        public delegate void DAPExitAdBridgeCallback();

        /// <summary>
        /// Exit, interstitial and video errors arrive as int codes, while banner and DL video
        /// errors arrive as message strings.
        /// </summary>
        public delegate void DAPExitAdErrorCallback(int errorCode);
        
        public delegate void DAPInterstitialAdBridgeCallback();

        public delegate void DAPInterstitialAdErrorCallback(int errorCode);

        /// <summary>
        /// The two flags are separate, so an ending can report a successful view with no click, or
        /// the reverse.
        /// </summary>
        public delegate void DAPVideoAdEndCallback(bool isSuccessfulView, bool isCallToActionClicked);

        public delegate void DAPVideoAdErrorCallback(int errorCode);

        public delegate void DAPVideoAdNormalCallback();


        internal interface IAppRaterBridge 
        {
            void ShowRatingDialog();
            /// <summary>
            /// The delay is given in whole hours as an int.
            /// </summary>
            void SetFirstShowTime(int hours);
        }

        internal interface IDuAdNetworkBridge
        {
            /// <summary>
            /// The notification to load is chosen by an int sid.
            /// </summary>
            void LoadNotification(int sid);
        }
}
