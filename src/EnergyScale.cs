using UnityEngine;

public class EnergyScale : MonoBehaviour
{

    private UfoMover um;
    // Start is called before the first frame update
    void Start()
    {
        um=FindObjectOfType<UfoMover>();
    }

    // Update is called once per frame
    void Update()
    {
        // Maps energy onto the range -320 to 0, so half energy puts the bar at -160.
        transform.localPosition = new Vector3(-320+320*um.GetCurentEnergy()/ um.maxEnergy, 0, 0);
    }
}
