/*
 * At the end of a run, compares the Timer's time in hundredths with the saved Best. A tie or
 * better is saved, reported to the leaderboard and congratulated. Otherwise lol shows lolStr
 * formatted with the best score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Record : MonoBehaviour
{
    // Start is called before the first frame update
    public string lolStr;
    public GameObject lol;
    public GameObject cong;
    private int n;
    void Start()
    {
        n = (int)(FindObjectOfType<Timer>().curentTime * 100);
        if (PlayerPrefs.HasKey("Best"))
        {
            int best = PlayerPrefs.GetInt("Best");
            // A tie counts as a new best, so it is saved and reported again.
            if (n >= best)
            {
                Cong();
            }
            else
            {
                lol.SetActive(true);
                lol.GetComponentInChildren<Text>().text = string.Format(lolStr,best);
            }
        }
        else
        {
            Cong();
        }
    }

    void Cong()
    {
        PlayerPrefs.SetInt("Best", n);
        LeaderboardEngine.SetResult(PlayerPrefs.GetInt("Best"));
        cong.SetActive(true);
    }
}
