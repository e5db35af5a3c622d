// Stand-in for Firebase Analytics: each event is written with its parameters to standard error; nothing is sent.
using System;
using System.Linq;

namespace Firebase.Analytics
{
    /// <summary>
    /// Unlike the Firebase SDK's Parameter, which also takes double values, this one takes only
    /// long and string values and keeps them just as name=value text.
    /// </summary>
    public class Parameter
    {
        internal readonly string text;

        public Parameter(string parameterName, long parameterValue)
        {
            text = parameterName + "=" + parameterValue;
        }

        public Parameter(string parameterName, string parameterValue)
        {
            text = parameterName + "=" + parameterValue;
        }
    }

    public class FirebaseAnalytics
    {
        public const string EventEarnVirtualCurrency = "earn_virtual_currency";
        public const string EventLevelUp = "level_up";
        public const string EventPostScore = "post_score";
        public const string EventSpendVirtualCurrency = "spend_virtual_currency";
        public const string EventViewItem = "view_item";
        public const string ParameterCurrency = "currency";
        public const string ParameterItemName = "item_name";
        public const string ParameterLevel = "level";
        public const string ParameterScore = "score";

        static bool collectionEnabled = true;

        public static void SetAnalyticsCollectionEnabled(bool enabled) => collectionEnabled = enabled;

        public static void LogEvent(string name, string parameterName, long parameterValue) =>
            LogEvent(name, new Parameter(parameterName, parameterValue));

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            if (collectionEnabled) Console.Error.WriteLine("Analytics: " + name + " " + string.Join(" ", parameters.Select(p => p.text)));
        }
    }
}
