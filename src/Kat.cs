/*
 * Locks the screen to landscape, then loads the scene named main in the background. The switch to
 * it is held back until f seconds have passed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Kat : MonoBehaviour
{
    public float f;
    // Start is called before the first frame update
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;

        StartCoroutine(LoadMain(f));
    }
    IEnumerator LoadMain(float f)
    {
        yield return true;
        AsyncOperation async = SceneManager.LoadSceneAsync("main");
        // With activation off, loading goes on but the new scene does not replace the current one,
        // so this scene stays visible for at least f seconds.
        async.allowSceneActivation = false;
        yield return new WaitForSeconds(f);
        async.allowSceneActivation = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
