// Stand-in for the Google Analytics V4 plugin component (no analytics service here): LogEvent writes a console line.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    // The live component, set in Awake (Unity null once destroyed).
    public static GoogleAnalyticsV4 instance;

    void Awake()
    {
        instance = this;
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Console.WriteLine("GoogleAnalyticsV4: LogEvent " + eventCategory + ", " + eventAction + ", " + eventLabel + ", " + value);
    }
}
