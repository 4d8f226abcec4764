/*
 * Decides when to show a rate-the-game panel and keeps its state in PlayerPrefs. The key Ask set
 * to 0 turns the prompt off for good. AskDellay counts down by one on each AskEvalution call. At 0
 * the panel opens and the count resets to 20, and the three button handlers close the panel.
 */
using UnityEngine;

public class Evalution : MonoBehaviour
{
    public static int dellay=20;
    private static bool dontAsk;
    public GameObject AskPanel;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("Ask"))
        {
            if(PlayerPrefs.GetInt("Ask")==0)
            {
                dontAsk = true;
            }
            else
            {
                dellay = PlayerPrefs.GetInt("AskDellay");
            }
        }
        else
        {
            PlayerPrefs.SetInt("Ask", 1);
            PlayerPrefs.SetInt("AskDellay", 20);
        }
    }
    public bool AskEvalution()
    {
        // The count is decremented and saved before the dontAsk check, so it keeps falling even
        // when prompting is off.
        dellay--;
        PlayerPrefs.SetInt("AskDellay", dellay);

        if(!dontAsk&&dellay<=0)
        {
            AskPanel.SetActive(true);
            dellay = 20;
            PlayerPrefs.SetInt("AskDellay", 20);
            return true;
        }

        return false;
    }

    public void DontAskAgain()
    {
        PlayerPrefs.SetInt("Ask", 0);
        AskPanel.SetActive(false);
        dontAsk = true;
    }
    public void AskMeLater()
    {
        dellay = 20;
        PlayerPrefs.SetInt("AskDellay", 20);
        AskPanel.SetActive(false);
    }
    public void Evalut()
    {
        PlayerPrefs.SetInt("Ask", 0);
        AskPanel.SetActive(false);
        dontAsk = true;
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }
}
