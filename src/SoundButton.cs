/*
 * Button that saves the Sound flag and applies it to every SoundObject. At Start it shows only if
 * pressing it would change that flag.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
    public bool mute;

    private void Start()
    {
        gameObject.SetActive(PlayerPrefs.GetInt("Sound") > 0 == mute);
    }
    public void SetMute()
    {
        PlayerPrefs.SetInt("Sound", mute ? 0 : 1);
        foreach (var i in FindObjectsOfType<SoundObject>())
        {
            i.Mute(mute);
        }
    }
}
