/*
 * Charges a boost button over dellay seconds, filling the scale image from 0 to 1, then makes the
 * button clickable. Pressing it starts UfoMover's double power and disables the button. Recharging
 * restarts only once UfoMover reports doublePower off, and nothing charges while stop is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerButton : MonoBehaviour
{
    public Image scale;
    public float dellay=10;
    private float tempDellay;
    private UfoMover controller;
    private bool wait = true;
    public bool stop=true;
    // Start is called before the first frame update
    void Start()
    {
        tempDellay = dellay;
        GetComponent<Button>().interactable = false;
        controller = FindObjectOfType<UfoMover>();
    }
    public void DoublePower()
    {
        wait = true;
        FindObjectOfType<UfoMover>().DoublePower();
        GetComponent<Button>().interactable = false;
        scale.GetComponent<Animator>().SetTrigger("bust");
    }
    // Update is called once per frame
    void Update()
    {
        if(tempDellay>0&&!stop)
        {
            tempDellay -= Time.deltaTime;
            // With dellay 10, after 4 seconds tempDellay is 6 and the fill is (10 - 6) / 10 = 0.4.
            scale.fillAmount = (dellay - tempDellay) / dellay;
            if(tempDellay<=0)
            {
                tempDellay = 0;
                GetComponent<Button>().interactable = true;
            }
        }
        if (wait)
        {
            if (!controller.doublePower)
            {
                tempDellay = dellay;
                wait = false;
            }

        }
    }
}
