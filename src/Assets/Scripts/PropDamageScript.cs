/*
 * Makes a physics prop hurt a Player- or enemy-tagged object it collides with: first a fixed
 * damage, then damage scaled by the prop's own speed.
 */
using UnityEngine;

public class PropDamageScript : MonoBehaviour {
	
	public float damage;

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody>().drag = 0.7f;
	}
	
	// Update is called once per frame
	void Update () {
	}	
		
	void OnCollisionEnter (Collision other) 
	{
		
		if (other.transform.tag == "Player") {
			other.gameObject.GetComponent<PlayerController>().GetDamage(damage);
			other.gameObject.GetComponent<PlayerController>().GetDamageOfVelocity(GetComponent<Rigidbody>().velocity.magnitude);
		}
		
		// Tag matching is exact and case-sensitive, so enemies need the lowercase tag "enemy";
		// objects with neither tag take no damage.
		if (other.transform.tag == "enemy") {
			other.gameObject.GetComponent<EnemyController>().GetDamage(damage);
			other.gameObject.GetComponent<EnemyController>().GetDamageOfVelocity(GetComponent<Rigidbody>().velocity.magnitude);
		}
		
	}
}
