/*
 * Passes an analytics event hit straight to the Services analytics.
 */
using Services;

public static class StatisticCollector
{
    public static void SendEventHit(string category, string action, string label, int value)
    {
        Analytics.Send(category, action, label, value);
    }
}
