// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): not GameAnalytics, a service that is not
// reached. A tracking request is answered at once, as not determined, to the listener that was set.
namespace GameAnalyticsSDK
{
    public interface IGameAnalyticsATTListener
    {
        void GameAnalyticsATTListenerNotDetermined();
        void GameAnalyticsATTListenerRestricted();
        void GameAnalyticsATTListenerDenied();
        void GameAnalyticsATTListenerAuthorized();
    }

    public static class GameAnalytics
    {
        static IGameAnalyticsATTListener listener;

        public static void SetATTListener(IGameAnalyticsATTListener attListener) => listener = attListener;

        public static void RequestTrackingAuthorization() => listener?.GameAnalyticsATTListenerNotDetermined();
    }
}
