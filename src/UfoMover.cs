using System.Collections;
using UnityEngine;

public class UfoMover : MonoBehaviour
{
    public float maxEnergy = 100;
    public float burn = 10;
    public float lift = 1.2f;
    public float boostTime = 3;
    public bool stop = true;
    public bool doublePower;
    public GameObject gameOverPanel;

    private float energy;
    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        energy = maxEnergy;
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Holding the screen lifts the saucer and burns energy per second; without energy it falls.
        if (!stop && Input.GetMouseButton(0) && energy > 0)
        {
            rb.velocity = new Vector2(0, lift);
            energy -= burn * Time.deltaTime;
            if (energy < 0)
            {
                energy = 0;
            }
        }
    }
    public void AddGas(float gas)
    {
        energy += gas;
        if (energy > maxEnergy)
        {
            energy = maxEnergy;
        }
    }
    public float GetCurentEnergy()
    {
        return energy;
    }
    public void DoublePower()
    {
        StartCoroutine(Power());
    }
    /// <summary>
    /// The world and the parallax run twice as fast for boostTime and the cows are pushed back;
    /// doublePower stays set until then, so the power button recharges only after the boost.
    /// </summary>
    IEnumerator Power()
    {
        doublePower = true;
        TestMover.SpeedUp(2, boostTime);
        FindObjectOfType<TestParalax>().SpeedUp(2, boostTime);
        FindObjectOfType<CowsGroup>().MoveBack(2);
        yield return new WaitForSeconds(boostTime);
        doublePower = false;
    }
    public void Death()
    {
        stop = true;
        rb.isKinematic = true;
        gameOverPanel.SetActive(true);
    }
}
