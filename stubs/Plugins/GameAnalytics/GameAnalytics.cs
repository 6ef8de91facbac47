// Stand-in for the GameAnalytics Unity SDK: no analytics service is reached; each event is printed
// with its fields.
using UnityEngine;

namespace GameAnalyticsSDK
{
    /// <summary>
    /// Each event is only written to the log here, whatever its name; the SDK checks event names
    /// against its format rules and drops an invalid event.
    /// </summary>
    public enum GAErrorSeverity { Undefined, Debug, Info, Warning, Error, Critical }

    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("GameAnalytics design event: " + eventName);
        }

        public static void NewErrorEvent(GAErrorSeverity severity, string message)
        {
            Debug.Log("GameAnalytics error event: severity=" + severity + " message=" + message);
        }

        public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
        {
            Debug.Log("GameAnalytics business event: currency=" + currency + " amount=" + amount + " itemType=" + itemType
                + " itemId=" + itemId + " cartType=" + cartType + " receipt=" + receipt + " signature=" + signature);
        }
    }
}

namespace GameAnalyticsSDK.Events { }
namespace GameAnalyticsSDK.State { }
