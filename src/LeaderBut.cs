/*
 * Button handler that opens the leaderboard and logs that it was opened.
 */
using UnityEngine;

public class LeaderBut : MonoBehaviour
{
    public void ShowBord()
    {
        LeaderboardEngine.OpenLeaderbord();
        Analytics.LeaderBord();
    }
}
