using UnityEngine;
using UnityEngine.UI;

public class Log : MonoBehaviour
{
    public static Log Instance;
    public Text logText;
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    public static void LogError(string e)
    {
        // Requires that a Log has already run Start.
        Instance.logText.text = e;
    }
}
