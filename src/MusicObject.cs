using UnityEngine;

public class MusicObject : MonoBehaviour
{
    AudioSource aus;
    // Start is called before the first frame update
    void Start()
    {
        aus = GetComponent<AudioSource>();
        // A stored value below 1, including a missing key read as 0, starts the source muted.
        aus.mute = PlayerPrefs.GetInt("Music")<1;
    }
    public void Mute(bool b)
    {
        aus.mute = b;
    }
}
