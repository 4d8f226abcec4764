// Stand-ins for the plug-ins and services that cannot run here: Unity's UI, ads and analytics,
// the social platform with Google Play Games sign-in and leaderboards, Google Analytics, and
// WWW (there is no network, and the game's web server is not rebuilt). Each does the plain work
// the game needs and prints what the real one would show or send.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";

        internal override string Shows() => $" text \"{text}\"";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;

        internal override string Shows() => $" image {sprite?.name} fill {fillAmount:0.##}";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();

        /// <summary>
        /// A press from the host, as the event system sends it: ignored while not interactable.
        /// </summary>
        public void Press()
        {
            if (interactable)
            {
                onClick.Invoke();
            }
        }
        internal override string Shows() => interactable ? " button" : " button (off)";
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;

        /// <summary>
        /// The gameId is ignored and initialization is done at once, so IsReady is true straight
        /// away; the real service initializes asynchronously and reports readiness only once an ad
        /// is loaded.
        /// </summary>
        public static void Initialize(string gameId) => isInitialized = true;
        public static bool IsReady() => isInitialized;
        public static void Show() => Console.WriteLine("ad played");
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string name, IDictionary<string, object> data)
        {
            Console.WriteLine("analytics " + name + string.Concat(data.Select(p => $" {p.Key}={p.Value}")));
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        long value { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadScores(string board, Action<IScore[]> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active = new GooglePlayGames.PlayGamesPlatform();

        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void LoadScores(string board, Action<IScore[]> callback) => Active.LoadScores(board, callback);
    }
}

namespace GooglePlayGames
{
    /// <summary>
    /// Sign-in succeeds unless signInFails is set; boards keep their scores, best first, and
    /// answer them on the next frame.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();
        public static bool signInFails;
        Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

        public bool authenticated { get; private set; }
        public ILocalUser localUser => this;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = !signInFails;
            callback(authenticated);
        }
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.ContainsKey(board))
            {
                boards[board] = new List<long>();
            }
            boards[board].Add(score);
            boards[board].Sort((a, b) => b.CompareTo(a));
            callback(true);
        }
        public void LoadScores(string board, Action<IScore[]> callback)
        {
            IScore[] scores = boards.GetValueOrDefault(board, new List<long>()).Select(v => (IScore)new Score { value = v }).ToArray();
            Engine.answers.Add(() => callback(scores));
        }
        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine($"leaderboard {board}: " + string.Join(", ", boards.GetValueOrDefault(board, new List<long>())));
        }
        public void SignOut()
        {
            authenticated = false;
            Console.WriteLine("signed out");
        }

        class Score : IScore
        {
            public long value { get; set; }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void DispatchHits() => Console.WriteLine("GA dispatch");
    public void LogEvent(string category, string action, string label, long value) => Console.WriteLine($"GA event {category}/{action}/{label}/{value}");
    public void LogTiming(string category, long interval, string name, string label) => Console.WriteLine($"GA timing {category}/{interval}/{name}/{label}");
}

namespace UnityEngine
{
    public class WWW
    {
        public string text = "", error;

        public WWW(string url)
        {
            // Every request fails at once here with error set and text empty; the real WWW
            // downloads asynchronously and fills text when done.
            error = "Cannot resolve destination host: no network here for " + url;
        }
    }
}
