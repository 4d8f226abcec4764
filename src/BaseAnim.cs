/*
 * Cycles a SpriteRenderer through the sprites array at fps frames per second. Each coroutine pass
 * waits 1/fps seconds, shows one frame, advances the index and starts a fresh pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseAnim : MonoBehaviour
{
    public Sprite[] sprites;
    int curentFrame;
    SpriteRenderer sr;

    public int fps=15;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        StartCoroutine(Anim());
    }

    IEnumerator Anim()
    {
        yield return new WaitForSeconds(1f / fps);
        sr.sprite = sprites[curentFrame];
        // Wraps to the first frame after the last one: with 4 sprites the index runs 0, 1, 2, 3,
        // 0.
        if (curentFrame < sprites.Length - 1)
        {
            curentFrame++;
        }
        else
        {
            curentFrame = 0;
        }
        StartCoroutine(Anim());
    }
    private void OnDestroy()
    {
        StopAllCoroutines();
    }
}
