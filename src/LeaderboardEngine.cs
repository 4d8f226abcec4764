/*
 * Activates the Google Play Games platform, signs the local user in and keeps this object across
 * scene loads. The static helpers report a score, read the top score or show the leaderboard UI.
 * Each does nothing unless the user is authenticated, so calls made before sign-in completes are
 * dropped. On quit, the user is signed out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class LeaderboardEngine : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((success) =>
        {
            if(success)
            {
                Debug.Log("All right");
                StartCoroutine(Analit());
            }
            else
            {
                Debug.Log("Not all right");
                // The failure message goes to the on-screen Log, so Log.Instance must already be
                // set.
                Log.LogError("Somesing Wron (((");
            }
        });

    }
    /// <summary>
    /// Runs only after a successful sign-in. The response text or error is only written to the
    /// debug log.
    /// </summary>
    IEnumerator Analit()
    {
        WWW www = new WWW("http://ufogame.example/ufogame1/assets/counter.php");
        yield return www;
        if (string.IsNullOrEmpty(www.error)) Debug.Log(www.text);
        else Debug.Log(www.error);
    }
    static System.Action<bool> kg;
    public static void SetResult(int score)
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportScore(score,"YOUR_LEADERBOARD_ID",(bool succes) =>
            {
                // The leaderboard UI opens only when the score report succeeds.
                if(succes)
                {
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
                }
            });
        }
    }
    /// <summary>
    /// LoadScores calls back asynchronously, so the score is handed to the callback when it
    /// arrives; an empty board gives 0.
    /// </summary>
    public static void GetResults(System.Action<int> callback)
    {
        // When the user is not authenticated, the callback is never invoked.
        if (Social.localUser.authenticated)
        {
            Social.LoadScores("YOUR_LEADERBOARD_ID", (scores) => 
            {
                callback(scores.Length > 0 ? (int)scores[0].value : 0);
            });
        }
    }
    public static void OpenLeaderbord()
    {
        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
        }
    }
    private void OnApplicationQuit()
    {
        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
        }

    }
}
