using UnityEngine;

public class MainOrientation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Locks the screen to portrait, with upside-down allowed.
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        // Sound and music default to on at first launch, before any button or audio source reads
        // them.
        if(!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        if (!PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.SetInt("Music", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
