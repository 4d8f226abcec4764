using UnityEngine;
using System.Collections;

public class CowAudio : MonoBehaviour
{
    AudioSource aus;
    public bool stop;
    public float min = 3f;
    public float max = 10f;

    // Start is called before the first frame update
    void Start()
    {
        aus = GetComponent<AudioSource>();
        StartCoroutine(SoundPlay());
    }
    /// <summary>
    /// Each clip plays after a random 3 to 10 s wait by default; setting stop ends the chain at the
    /// next wake-up.
    /// </summary>
    IEnumerator SoundPlay()
    {
        yield return new WaitForSeconds(Random.Range(min, max));
        if(!stop)
        {
            aus.Play();
            StartCoroutine(SoundPlay());
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
