/*
 * Fades a sprite toward partial transparency while it is on screen and snaps it back to full
 * opacity when it is not. Update compares visibility with the value stored on the previous frame,
 * so Fade starts only on the frame the sprite becomes visible.
 */
using UnityEngine;
using System.Collections;

public class CameraTransparency : MonoBehaviour {

    public bool lastState;
    

    public float delay = 0.5f;
    public float transparent = 0.3f;
    private SpriteRenderer spriteRenderer;
    private float timePassed;

	// Use this for initialization
	void Start () {

        spriteRenderer = GetComponent<SpriteRenderer>();
        lastState = spriteRenderer.isVisible;
        spriteRenderer.sortingOrder = 10;
	}
	
	// Update is called once per frame
	void Update () {
        if (renderer.isVisible )
        {
            if (!lastState)
                StartCoroutine("Fade");
        }
        else
        {
            StopCoroutine("Fade");
            Color opaque = GetComponent<SpriteRenderer>().color;
            opaque.a = 1;
            GetComponent<SpriteRenderer>().color = opaque;
        }
        lastState = renderer.isVisible;
	}

    IEnumerator Fade()
    {
        
        // Alpha drops by 0.005 per frame from 1, so with transparent at 0.3 the loop runs about
        // 140 frames and ends near 0.3.
        float counter = 1.0f;
        while(counter >= transparent)
        {
            Color opaque = spriteRenderer.color;
            opaque.a = counter;
            spriteRenderer.color = opaque;
            yield return null;
            counter -= 0.005f;
        }

    }
}
