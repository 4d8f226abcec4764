using UnityEngine;

public class WorldMashine : MonoBehaviour
{
    /// <summary>
    /// Timer calls this every 15 s; the background moves one step along its world cycle.
    /// </summary>
    public void NextWorld()
    {
        FindObjectOfType<TestParalax>().SwichWorld();
    }
}
