/*
 * Stand-in for the notification ad of the DAP ad SDK: the callback that reports its result.
 */
namespace DAP
{
    public class NotificationAd
    {
        public delegate void NotificationCallback(bool isImpressed, bool isCtaClicked);

        public static NotificationCallback Callback;
    }
}
