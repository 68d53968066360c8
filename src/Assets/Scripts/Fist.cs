using UnityEngine;

public class Fist : MonoBehaviour {

    public float damage = 15;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Transform>().tag == "Player" )
        {
            other.gameObject.GetComponent<PlayerController>().GetDamage(damage);
            // On top of the flat damage, the Player takes extra damage based on this fist's
            // current speed.
            other.gameObject.GetComponent<PlayerController>().GetDamageOfVelocity(GetComponent<Rigidbody>().velocity.magnitude);
        }
    }
}
