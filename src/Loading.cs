/*
 * Locks the screen to landscape, waits one frame and then starts loading kat_scene asynchronously.
 * That scene switches in as soon as it is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    IEnumerator Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        yield return true;
        SceneManager.LoadSceneAsync("kat_scene");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
