using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public float curentTime;
    Text text;
    public bool stop;
    int curentWorld = 1;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!stop)
        {
            curentTime += Time.deltaTime;
            text.text = string.Format("{0}", (int)(curentTime * 100));
        }
        // Advances a world every 15 s, e.g. passing 30 s gives world 3. The check runs even while
        // stopped.
        if(curentTime/15>curentWorld)
        {
            curentWorld++;
            FindObjectOfType<WorldMashine>().NextWorld();
        }
    }
}
