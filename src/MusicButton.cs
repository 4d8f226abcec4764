/*
 * Button that saves the Music flag and applies it to every MusicObject. At Start it shows only if
 * pressing it would change that flag.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour
{
    public bool mute;

    private void Start()
    {
        gameObject.SetActive(PlayerPrefs.GetInt("Music")>0==mute);
    }
    public void SetMute()
    {
        PlayerPrefs.SetInt("Music", mute ? 0 : 1);
        foreach (var i in FindObjectsOfType<MusicObject>())
        {
            i.Mute(mute);
        }
    }
}
