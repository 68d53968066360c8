/*
 * Drives the player character. FixedUpdate reads the horizontal and jump axes, writes the
 * Rigidbody's x velocity directly and mirrors the character by direction. Update caps Health at
 * 100, moves the camera to a fixed offset and feeds speed and air state to the Animator. A
 * FeetCollider decides when a jump is allowed. Damage, either direct or derived from impact speed,
 * lowers Health, flashes a plane red and calls Death at zero, which stops input handling.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
    
    public Camera mainCamera;
	public GameObject bodyParts;
	public GameObject bounds;
	public FeetCollider feetCollider;
	public GameObject lightPlane;
	
	public float Health = 100;
	public float velocityDamageMin = 20;
	public float velocityDamageReduction = 10;
	public bool isAlive = true;
		
	public float Speed = 0.5f;
	public float JumpStrenth = 10;
    public Vector3 cameraBoom = new Vector3(0, 2, -10); 
	public bool bCanJump = true;
	
	private string CanJumpOnTag = "canJumpOn";
	
	private Vector3 velocityVector = new Vector3(0,0,0);
	private bool isFacingRight = true;
    private Animator animator;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Heal pickups add to Health with no limit, so the cap is applied here every frame.
		if (Health > 100) {
			Health = 100;
		}
		
		if (mainCamera != null) {
            mainCamera.rigidbody.MovePosition(transform.position + cameraBoom);
        }

        animator.SetFloat("Speed", Mathf.Abs(rigidbody.velocity.x));
        if (feetCollider.bCanJump)
        {
            animator.SetBool("InAir", false);
        }

        if (!feetCollider.bCanJump)
        {
            animator.SetBool("InAir", true);
        }
	}
	
	
	void FixedUpdate () 
	{
		// This runs on every physics step while Health is zero or below, so the Death trigger is
		// set again each step.
		if (Health <= 0) {
			Death();
		}

		if (isAlive) {
			float horizontal = Input.GetAxis ("Horizontal");
		
			velocityVector = GetComponent<Rigidbody>().velocity;
			velocityVector.x = horizontal * Speed; 
		
			GetComponent<Rigidbody>().velocity = velocityVector;
 			
		
			// Facing right needs x above 0.1, but facing left needs x below -1, so slow leftward
			// movement keeps the current facing.
			if(rigidbody.velocity.x > 0.1f) {
				if(!isFacingRight) {
					Flip ();
				}
			} else if(rigidbody.velocity.x < -1f && isFacingRight) {
				Flip ();
			}
			
			if(Input.GetAxis ("Jump") > 0) {
				Jump();
			}
		}
	}
	
		
	
	private void Jump()
	{
        if (feetCollider.bCanJump)
        {
			Vector3 velocityVector = GetComponent<Rigidbody>().velocity;
			// Only y changes, so horizontal motion carries into the jump; with JumpStrenth 10 the
			// upward velocity is 0.2.
			velocityVector.y = JumpStrenth/50; 
			
			GetComponent<Rigidbody>().velocity = velocityVector;
  			
			
			feetCollider.notToJump = 0.2f;
			
			feetCollider.bCanJump = false;
			bCanJump = false;
            animator.SetBool("InAir", true);
            animator.SetTrigger("Jump");
        }
	}
	
	private void Flip() 
	{
		if (bodyParts != null) {
			Transform localTransform = GetComponent<Transform>();
			Vector3 localScale = localTransform.localScale;
			// Mirroring negates the x scale of this transform and of bounds; nothing happens when
			// bodyParts is unassigned.
			localScale.x *= -1;
			localTransform.localScale = localScale;
	 		
			isFacingRight = !isFacingRight;
			
			Vector3 localBounds = bounds.GetComponent<Transform>().localScale;
			localBounds.x *= -1;
			bounds.GetComponent<Transform>().localScale = localBounds;
		}
	}
	
	public void Death() 
	{
		isAlive = false;
		
        animator.SetTrigger("Death");
	}
	
	public void GetDamage(float damage) 
	{
		if (damage > 0) {
			// A negative damage value skips the flash but still raises Health.
			StartCoroutine("Hurt");
		}
		
		Health -= damage;
		if (Health <= 0) 
		{
			Health = 0;
			Death();
		}
	}
	
	public void GetDamageOfVelocity(float velocity)
	{
		if (velocity >= velocityDamageMin) {
			
			StartCoroutine("Hurt");
		
			// With the defaults, an impact speed of 30 removes 3 Health, while 19 removes nothing.
			Health -= velocity/velocityDamageReduction;
			if (Health <= 0) 
			{
				Health = 0;
				Death();
			}
		}
	}
	
	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void Finish ()
	{
		// Freezes the animation before the scene reloads.
		animator.speed = 0;
		
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	private IEnumerator Hurt() 
	{
		if (lightPlane != null) {
			
			// Each iteration yields one frame, so the plane stays red for 15 frames before turning
			// white.
			for (int i = 0; i < 15; i++) {
				Debug.Log("red");
				lightPlane.GetComponent<Renderer>().material.SetColor("_Color",Color.red);
			
				yield return null;
			}

			lightPlane.GetComponent<Renderer>().material.SetColor("_Color",Color.white);
		
		} else {
			Debug.Log("Object not connected: lightPlane in playerController");
		}
	}
}
