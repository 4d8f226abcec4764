/*
 * Scrolls the object along x each frame by speed times the shared factor, leftward while stop is
 * false. When stopped, objects marked ignor move rightward instead. The fields factor, dellay and
 * stop are static, so one SpeedUp or Stop call affects every TestMover.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestMover : MonoBehaviour
{
    public float speed;
    public bool ignor;

    Vector3 mover = new Vector3(0, 0, 0);

    public static float factor=1;
    public static float dellay;
    public static bool stop=true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!stop)
        {
            mover.x = Time.deltaTime * -speed * factor;
            transform.position += mover;
        }
        else if (ignor)
        {
            mover.x = Time.deltaTime * speed*factor;
            transform.position += mover;
        }
    }
    /// <summary>
    /// Sets the shared multiplier and its duration. MoverTimeControl counts dellay down, then eases
    /// factor back to 1.
    /// </summary>
    public static void SpeedUp(float factor, float time)
    {
        TestMover.factor = factor;
        dellay = time;
    }
    public static void Stop()
    {
        stop = true;
    }
    IEnumerator Timer(float t)
    {
        yield return new WaitForSeconds(t);
        Debug.Log("Now" + dellay);
    }
}
