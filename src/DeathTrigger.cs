/*
 * When the player enters this trigger, it stops scrolling, tells the player's UfoMover it died and
 * halts the Timer.
 */
using UnityEngine;

public class DeathTrigger : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            TestMover.Stop();
            col.GetComponent<UfoMover>().Death();
            FindObjectOfType<Timer>().stop = true;
        }
    }
}
