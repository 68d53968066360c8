/*
 * Ground sensor that sets bCanJump while it touches colliders tagged canJumpOn or
 * movableAndCanJumpOn and clears it when it leaves them. notToJump is a countdown in seconds,
 * clamped at zero, that blocks re-enabling the jump while it is positive.
 */
using UnityEngine;

public class FeetCollider : MonoBehaviour {

    public float notToJump;
    public bool bCanJump = true;
	// Use this for initialization
	void Start () {
	    
	}
	
	void FixedUpdate () {
        if (notToJump > 0) notToJump -= Time.deltaTime;
        if (notToJump < 0) notToJump = 0;
	}

    

    void OnTriggerStay(Collider other)
    {
        if (other.transform.tag == "canJumpOn" || other.transform.tag == "movableAndCanJumpOn")
        {
            if (notToJump <= 0) 
                bCanJump = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag == "canJumpOn" || other.transform.tag == "movableAndCanJumpOn")
        {
            bCanJump = false;
        }
    }
}
