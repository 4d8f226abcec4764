using UnityEngine;

public class SoundObject : MonoBehaviour
{
    AudioSource aus;
    // Start is called before the first frame update
    void Start()
    {
        aus = GetComponent<AudioSource>();
        // A value below 1 or a missing key leaves this effect muted.
        aus.mute = PlayerPrefs.GetInt("Sound")<1;
    }
    public void Mute(bool b)
    {
        aus.mute = b;
    }
}
