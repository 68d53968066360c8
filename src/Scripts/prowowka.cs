using UnityEngine;

public class prowowka : MonoBehaviour {
	
	public float healAmount = 50;

// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter(Collider other) {
		
		if (other.transform.tag == "Player") {
			other.GetComponent<PlayerController>().Health +=healAmount;
			Destroy(this.gameObject);
		}
	}
}
