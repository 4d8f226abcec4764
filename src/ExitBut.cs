/*
 * Button handlers that quit the application or open the URL passed in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitBut : MonoBehaviour
{
    public void Exit()
    {
        Application.Quit();
    }
    public void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }
}
