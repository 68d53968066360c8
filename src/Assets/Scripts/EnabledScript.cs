using UnityEngine;

public class EnabledScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Disables this component in Start, so Update is never called afterwards.
        enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
