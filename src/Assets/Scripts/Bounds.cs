using UnityEngine;

public class Bounds : MonoBehaviour {

    public float rotateSpeed = 0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns rotateSpeed degrees per frame, so speed follows frame rate.
        transform.Rotate(new Vector3(0, 0, rotateSpeed));
	}
}
