/*
 * Locks the screen to portrait, waits two seconds and then loads the scene named in levelName.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    public string levelName;
    
    private IEnumerator Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;

        // WaitForSeconds uses scaled time, so the wait is longer if Time.timeScale is below 1.
        yield return new WaitForSeconds(2);

        SceneManager.LoadScene(levelName);
    }

    private void Update()
    {

    }
}
