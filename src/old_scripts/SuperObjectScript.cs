using UnityEngine;

public class SuperObjectScript : MonoBehaviour {

	public GameObject positionObject;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	void updatePosition()
	{
		transform.position = new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
