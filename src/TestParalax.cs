/*
 * Scrolls parallax backgrounds by raising each material's OffsetX float in FixedUpdate; layer i
 * moves i+1 times the base rate. A four-state cycle swaps layer sets. FIRST scrolls mainLayer and
 * SECOND scrolls secondaryLayer. FS and SF scroll both while an Animator transition runs for
 * dellay. SpeedUp multiplies the rate for a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestParalax : MonoBehaviour
{
    public LayerState curentState;

    public Material[] mainLayer;
    public Material[] secondaryLayer;

    public float speed;

    public float tempDellay;
    private float factorTime=0;

    public float dellay=1;

    Color a = new Color(1, 1, 1, 1);
    Color b = new Color(1, 1, 1, 0);
    /// <summary>
    /// This is both the offset scale per step and the tempDellay decrement. With dellay 1 and
    /// timeStep 0.05, a transition lasts about 20 fixed steps.
    /// </summary>
    public float timeStep = 0.05f;

    float factor = 1;

    private void FixedUpdate()
    {
        switch (curentState)
        {
            case LayerState.FIRST:
                for(int i = 0; i < mainLayer.Length; i++)
                {
                    // With speed 1, factor 1 and timeStep 0.05, the third material (i = 2) gains
                    // 0.15 of offset per step.
                    mainLayer[i].SetFloat("OffsetX", mainLayer[i].GetFloat("OffsetX") + speed * factor * (i+1) * timeStep);
                }
                break;
            case LayerState.FS:
                // secondaryLayer is indexed by mainLayer's count, so it needs at least as many
                // entries.
                for (int i = 0; i < mainLayer.Length; i++)
                {
                    mainLayer[i].SetFloat("OffsetX", mainLayer[i].GetFloat("OffsetX") + speed *factor * (i + 1) * timeStep);
                    secondaryLayer[i].SetFloat("OffsetX", secondaryLayer[i].GetFloat("OffsetX") + speed *factor * (i + 1) * timeStep);
                }
                tempDellay -= timeStep;
                // The 0.025 threshold, half the default timeStep, keeps float rounding from
                // repeated subtraction from adding a step.
                if(tempDellay<=0.025f)
                {
                    SwichWorld();

                }
                break;
            case LayerState.SECOND:
                for (int i = 0; i < secondaryLayer.Length; i++)
                {
                    secondaryLayer[i].SetFloat("OffsetX", secondaryLayer[i].GetFloat("OffsetX") + speed * factor * (i + 1) * timeStep);
                }
                break;
            case LayerState.SF:
                for (int i = 0; i < mainLayer.Length; i++)
                {
                    mainLayer[i].SetFloat("OffsetX", mainLayer[i].GetFloat("OffsetX") + speed *factor * (i + 1) * timeStep);
                    secondaryLayer[i].SetFloat("OffsetX", secondaryLayer[i].GetFloat("OffsetX") + speed * factor * (i + 1) * timeStep);
                }
                tempDellay -= timeStep;
                if (tempDellay <= 0.025f)
                {
                    SwichWorld();
                }
                break;
        }
        if(factorTime>0)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step length.
            factorTime -= Time.deltaTime;
            if(factorTime<=0)
            {
                factor = 1;
            }
        }
    }

    public enum LayerState
    {
        FIRST,
        SECOND,
        FS,
        SF
    }

    public void SpeedUp(float factor, float time)
    {
        this.factor = factor;
        factorTime = time;
    }

    /// <summary>
    /// Advances one state. Leaving FIRST or SECOND starts a transition and resets its timer.
    /// Arriving at SECOND makes the main materials transparent; returning to FIRST makes them
    /// opaque.
    /// </summary>
    public void SwichWorld()
    {
        switch(curentState)
        {
            case LayerState.FIRST:
                curentState = LayerState.FS;
                GetComponent<Animator>().SetTrigger("swich");
                tempDellay = dellay;
                break;
            case LayerState.FS:
                curentState = LayerState.SECOND;
                for (int i = 0; i < mainLayer.Length; i++)
                {
                    mainLayer[i].color = b;
                }
                break;
            case LayerState.SECOND:
                curentState = LayerState.SF;
                GetComponent<Animator>().SetTrigger("swich");
                tempDellay = dellay;
                break;
            case LayerState.SF:
                curentState = LayerState.FIRST;
                for (int i = 0; i < mainLayer.Length; i++)
                {
                    mainLayer[i].color = a;
                }
                break;

        }
    }
}
