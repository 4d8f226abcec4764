/*
 * Counts dellay seconds down on screen, then starts the round. It unfreezes scrolling, the
 * UfoMover's physics and stop flag, the cows, birds, timer and power button, starts the camera's
 * music and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Starter : MonoBehaviour
{
    public Text text;
    public float dellay=3;
    void Update()
    {
        dellay -= Time.deltaTime;
        // Shows the count rounded up, so 2.4 seconds left displays 3.
        text.text = ((int)dellay + 1).ToString();
        if (dellay <= 0)
        {
            TestMover.stop = false;
            FindObjectOfType<UfoMover>().GetComponent<Rigidbody2D>().isKinematic = false;
            FindObjectOfType<UfoMover>().stop = false;
            FindObjectOfType<CowsGroup>().move = true;
            FindObjectOfType<BirdGenerator>().stop = false;
            FindObjectOfType<Timer>().stop = false;
            FindObjectOfType<PowerButton>().stop = false;
            Camera.main.GetComponent<AudioSource>().Play();
            gameObject.SetActive(false);
        }
    }
}
