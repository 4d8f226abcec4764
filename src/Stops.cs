using UnityEngine;

public class Stops : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Silences every cow's loop at this object's start, effective at each cow's next wake-up.
        foreach(var i in FindObjectsOfType<CowAudio>())
        {
            i.stop = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
