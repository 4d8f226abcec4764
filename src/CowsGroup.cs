/*
 * While move is set, moves the object right along x at speed units per second, using its own copy
 * of the position so only x changes. MoveBack interrupts this with a backward slide that starts
 * fast and slows to a stop.
 */
using UnityEngine;

public class CowsGroup : MonoBehaviour
{
    public float speed=2;
    public float step=2;

    public Vector3 position;

    bool moveBack;
    float tempStep;

    public bool move;

    // Start is called before the first frame update
    void Start()
    {
        position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(move)
        {
            if(!moveBack)
            {
                position.x += Time.deltaTime * speed;
                transform.position = position;
            }
            else
            {
                // tempStep is both the backward speed and the time left. From step 2 it falls by
                // one per second, so the slide lasts 2 seconds and covers about 2 units before
                // forward motion resumes.
                if(tempStep>0)
                {
                    position.x -= Time.deltaTime * tempStep;
                    transform.position = position;
                    tempStep -= Time.deltaTime;
                }
                else
                {
                    moveBack = false;
                }
            }
        }
    }
    public void MoveBack()
    {
        tempStep = step;
        moveBack = true;
    }
    public void MoveBack(int i)
    {
        tempStep = step*i;
        moveBack = true;
    }
}
