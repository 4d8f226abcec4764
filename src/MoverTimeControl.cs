using UnityEngine;

public class MoverTimeControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        TestMover.factor = 1;
        TestMover.dellay = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the boost timing frozen while the world is stopped.
        if (!TestMover.stop)
        {
            if (TestMover.dellay > 0)
            {
                TestMover.dellay -= Time.deltaTime;
            }
            else
            {
                if (TestMover.factor > 1)
                {
                    // Once the hold time ends, the boost decays by 0.5 per second, so factor 2
                    // returns to 1 in 2 s.
                    TestMover.factor -= Time.deltaTime/2f;
                }
                else
                {
                    TestMover.factor=1;
                }

                TestMover.dellay = 0;
            }
        }
    }
}
