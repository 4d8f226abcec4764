using UnityEngine;

public class BirdGenerator : MonoBehaviour
{
    public GameObject[] spawnPoints;
    public GameObject bird;

    [SerializeField] private float dellay;
    private float tempDellay;
    public bool stop;

    // Start is called before the first frame update
    void Start()
    {
        tempDellay = dellay;
    }
    // Update is called once per frame
    void Update()
    {
        if(!stop)
        {
            // Countdown runs only while the generator is not stopped, so pauses keep the remaining
            // time.
            tempDellay -= Time.deltaTime;
            if(tempDellay<=0)
            {
                tempDellay = dellay;
                // Picks a spawn point uniformly; int Range excludes the upper bound, so every
                // index is valid.
                Instantiate(bird, spawnPoints[Random.Range(0,spawnPoints.Length)].transform.position,Quaternion.identity);
            }
        }
    }
}
