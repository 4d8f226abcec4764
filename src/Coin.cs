using UnityEngine;

public class Coin : MonoBehaviour
{
    [SerializeField] private float energyUp=15;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            // Energy is added before the coin is destroyed.
            col.gameObject.GetComponent<UfoMover>().AddGas(energyUp);
            Destroy(this.gameObject);
            BirdGenerator b = FindObjectOfType<BirdGenerator>();
            b.GetComponent<AudioSource>().Play();
        }
    }
}
