// Stand-in for the GameAnalytics SDK: logs each event to the console.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static void Initialize() { Debug.Log("GameAnalytics initialized"); }
        public static void NewDesignEvent(string eventName) { Debug.Log("GameAnalytics design " + eventName); }
        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, int score)
        {
            Debug.Log("GameAnalytics progression " + status + " " + progression01 + " " + score);
        }
    }
}
