/*
 * Clamps this object's y position to at most maxHeight, 15 by default, on every physics step,
 * leaving x and z unchanged.
 */
using UnityEngine;

public class PlatformScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public float minHeight;
	public float maxHeight = 15;
	void FixedUpdate()
	{
				if(transform.position.y >= maxHeight)
				{
						Vector3 pos = transform.position;
						pos.y = maxHeight;
						transform.position = pos;
				}
				
	}

	void Update () {
		
	}
}
