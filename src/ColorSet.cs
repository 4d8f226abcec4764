using UnityEngine;

public class ColorSet : MonoBehaviour
{
    public Color color;
    SpriteRenderer[] sr;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponentsInChildren<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Color is reapplied every frame, so changes to the field, including animated ones, show
        // at once.
        foreach(var i in sr)
        {
            i.color = color;
        }
    }
}
