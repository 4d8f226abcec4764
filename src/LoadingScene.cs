/*
 * Initializes Unity Ads if needed and handles scene buttons. ReloadLevel restarts the current
 * scene unless the rating prompt opened instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LoadingScene : MonoBehaviour
{
    static int reloads=0;


    private void Start()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_GAME_ID");
        }
    }
    public void LoadScene(string name)
    {
        SceneManager.LoadScene(name);
    }
    public void ReloadLevel()
    {
        // reloads is static so it survives the reload. It must reach 5 before an ad is tried. If
        // no ad is ready, the count keeps growing and the next restart tries again.
        if(!FindObjectOfType<Evalution>().AskEvalution())
        {
            Debug.Log(reloads);
            reloads++;
            Analytics.Restart();
            if (reloads>4&&Advertisement.IsReady())
            {
                Advertisement.Show();
                Analytics.ShowVideo();
                reloads = 0;
            }
            PlayerPrefs.SetInt("Reloads",reloads);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
