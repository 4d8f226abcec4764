/*
 * Sends gameplay events to two analytics back ends: a GoogleAnalyticsV3 tracker set in the
 * inspector, and Unity Analytics custom events. Start publishes this component through the static
 * Instance and keeps it alive across scene loads. That lets the static Restart, LeaderBord and
 * ShowVideo reach the tracker from any scene. Restart and ad-show counts live in static fields.
 * With the session length since Start, they are reported once, when the application quits.
 */
using System.Collections.Generic;
using UnityEngine;

public class Analytics : MonoBehaviour
{
    public GoogleAnalyticsV3 googleAnalytics;
    /// <summary>
    /// Assigned in Start, and the static methods read it, so they rely on Start having run first.
    /// </summary>
    public static Analytics Instance = null;
    System.DateTime startTime;

    /// <summary>
    /// Static so the counts survive the scene reloads that restarts cause. They are reported only
    /// in OnApplicationQuit.
    /// </summary>
    static int restarts;
    static int shows;
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        startTime = System.DateTime.Now;
        DontDestroyOnLoad(this.gameObject);
        // Any exception from the tracker is discarded, so startup and every event method carry on
        // without it.
        try
        {
            googleAnalytics.DispatchHits();
        }
        catch
        {

        }

    }
    public static void Restart()
    {
        try
        {
            Instance.googleAnalytics.LogEvent("Button press", "Restart", "Player restart th game", 0);
        }
        catch
        {

        }
        // The value sent is the count before this call adds one, so the first restart reports 0
        // and the second reports 1.
        UnityEngine.Analytics.Analytics.CustomEvent("Restart", new Dictionary<string, object>()
        {
            {"restart",restarts }
        });
        restarts++;
        
    }
    public static void LeaderBord()
    {
        try
        {
            Instance.googleAnalytics.LogEvent("Leader bord", "Show", "Player open leader bord", 1);
        }
        catch
        {

        }
        UnityEngine.Analytics.Analytics.CustomEvent("OpenLeaderBord", new Dictionary<string, object>()
        {
            {"Open",  " "}
        });
    }
    public static void ShowVideo()
    {
        try
        {
            Instance.googleAnalytics.LogEvent("Unity ADS", "Show", "Video is showing", 0);
        }
        catch
        {

        }
        UnityEngine.Analytics.Analytics.CustomEvent("ShowVideo", new Dictionary<string, object>()
        {
            {"Show", " "}
        });
        shows++;
    }
    private void OnApplicationQuit()
    {
        // TotalTime is cast to whole seconds, so a session of 95.7 seconds reports 95.
        UnityEngine.Analytics.Analytics.CustomEvent("ApplicationClose", new Dictionary<string, object>()
        {
            {"Shows", shows },
            {"Restarts",restarts },
            {"TotalTime", (int)(System.DateTime.Now-startTime).TotalSeconds}
        });
        try
        {
            Instance.googleAnalytics.LogEvent("Button press", "TotalRestarts", "Restart from session", restarts);
            Instance.googleAnalytics.LogTiming("Time", (int)(System.DateTime.Now - startTime).TotalSeconds, "TotalTime", "How mach time player play");
        }
        catch
        {

        }
    }
}
