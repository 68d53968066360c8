/*
 * Lets the player switch a gravity direction with two input axes and applies that gravity as a
 * force to movable and enemy rigidbodies inside this trigger. Each switch adds increaseRate to
 * destabilityRatio. That ratio decays at decreaseRate per second and is capped at
 * maxDestabilityRatio; it scales the force and, through ifGrav, gives a chance of a random
 * direction change. Update recomputes gravityForceVector every frame, and OnTriggerStay pushes it
 * onto overlapping bodies, with enemies receiving it divided by reductionOnEnemies.
 */
using UnityEngine;

public class GravitySphereController : MonoBehaviour {
    public enum GravityDirection { UP, DOWN, LEFT, RIGHT };

    public float destabilityRatio;
    private float deltaTimePassed;
    private PlayerController playerController;
    private float deltaFromLastChange;

    private Vector3 gravityForceVector = new Vector3(0.0f, 0.0f, 0.0f);
    public GravityDirection gravityDirection;

    public float reductionOnEnemies = 5;

    public float delay = 0.2f;
    public float maxDestabilityRatio = 100;

    public float miltiplier = 0.25f;
    public float increaseRate = 5;
    public float decreaseRate = 5;

    public float gravityStrenth = 50;
    public float deltaRandomGravityChange = 2;

	// Use this for initialization
	void Start () {
        destabilityRatio = 0.0f;
        playerController = GetComponentInParent<PlayerController>();
	}

    // Update is called once per frame
    void Update()
    {
        // The cap is applied before this frame's input, so a switch below can push the ratio past
        // maxDestabilityRatio for the current frame's force.
        if (destabilityRatio >= maxDestabilityRatio) { destabilityRatio = maxDestabilityRatio; }

        deltaFromLastChange += Time.deltaTime;

        //update gravity direction
        if (GetComponentInParent<PlayerController>().isAlive)
        {
            // delay is a cooldown after any change, because every setter resets
            // deltaFromLastChange. If several axes pass 0.2 in the same frame, the later checks
            // win: up plus left ends as LEFT.
            if (deltaFromLastChange >= delay)
            {
                if (Input.GetAxis("VerticalGravity") > 0.2f)
                {
                    SetGravityDirectionUP();
                }
                if (Input.GetAxis("VerticalGravity") < -0.2f)
                {
                    SetGravityDirectionDOWN();
                }
    
                if (Input.GetAxis("HorizontalGravity") < -0.2f)
                {
                    SetGravityDirectionLEFT();
                }
                if (Input.GetAxis("HorizontalGravity") > 0.2f)
                {
                    SetGravityDirectionRIGHT();
                }
            }
        }

        // The magnitude is gravityStrenth × (1 + 2 × ratio / 100). With strength 50, a ratio of 0
        // gives 50 and a ratio of 100 gives 150.
        switch (gravityDirection)
        {
            case GravityDirection.UP:
                gravityForceVector.x = 0; gravityForceVector.y = (gravityStrenth * (1 + 2 * destabilityRatio / 100));
                break;
            case GravityDirection.DOWN:
                gravityForceVector.x = 0; gravityForceVector.y = - (gravityStrenth * (1 + 2 * destabilityRatio / 100));
                break;
            case GravityDirection.LEFT:
                gravityForceVector.x = -(gravityStrenth * (1 + 2 * destabilityRatio / 100)); gravityForceVector.y = 0;
                break;
            case GravityDirection.RIGHT:
                gravityForceVector.x = (gravityStrenth * (1 + 2 * destabilityRatio / 100)); gravityForceVector.y = 0;
                break;
        }
        ifGrav();

        // With decreaseRate 5, a ratio of 20 falls to 0 in 4 seconds. A negative ratio left by
        // RandomGrav is reset to 0 here.
        if (destabilityRatio > 0) destabilityRatio -= Time.deltaTime * decreaseRate;
        else destabilityRatio = 0;

    }

    void FixedUpdate()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        // Force is added every physics step while a body overlaps the trigger; nothing is pushed
        // once the player is dead.
        if (playerController.isAlive)
        {
            if (other.transform.tag == "movable" || other.transform.tag == "movableAndCanJumpOn")
            {
                if (other.rigidbody != null)
                {
                    other.rigidbody.AddForce(gravityForceVector);
                }
            }
            if (other.transform.tag == "enemy")
            {
                if (other.rigidbody != null)
                {
                    // With reductionOnEnemies at 5, enemies get a fifth of the force: 10 instead
                    // of 50.
                    other.rigidbody.AddForce(gravityForceVector / reductionOnEnemies);
                }
            }
        }
    }

    /// <summary>
    /// Each setter does nothing when the direction is already set, so repeated input adds no
    /// destability and does not restart the cooldown.
    /// </summary>
    private void SetGravityDirectionUP()
    {
        if (gravityDirection != GravityDirection.UP)
        {
            gravityDirection = GravityDirection.UP;
            destabilityRatio += increaseRate;
            deltaFromLastChange = 0.0f;
        }
    }

    private void SetGravityDirectionDOWN()
    {
        if (gravityDirection != GravityDirection.DOWN)
        {
            gravityDirection = GravityDirection.DOWN;
            destabilityRatio += increaseRate;
            deltaFromLastChange = 0.0f;
        }
    }

    private void SetGravityDirectionLEFT()
    {
        if (gravityDirection != GravityDirection.LEFT)
        {
            gravityDirection = GravityDirection.LEFT;
            destabilityRatio += increaseRate;
            deltaFromLastChange = 0.0f;
        }
    }

    private void SetGravityDirectionRIGHT()
    {
        if (gravityDirection != GravityDirection.RIGHT)
        {
            gravityDirection = GravityDirection.RIGHT;
            destabilityRatio += increaseRate;
            deltaFromLastChange = 0.0f;
        }
    }

    /// <summary>
    /// Every deltaRandomGravityChange seconds, rolls 0–100 against destabilityRatio × miltiplier.
    /// At a ratio of 40 with 0.25, that is about a 10% chance of a random switch.
    /// </summary>
    private void ifGrav()
    {
        deltaTimePassed += Time.deltaTime;
        if (deltaTimePassed > deltaRandomGravityChange)
        {
            if (Random.Range(0f, 100f) <= destabilityRatio * miltiplier) 
                RandomGrav();
            deltaTimePassed = 0;
        }
    }

    private void RandomGrav()
    {
        // ifGrav has just found deltaTimePassed above deltaRandomGravityChange and resets it only
        // after this returns, so this check passes on that path.
        deltaTimePassed += Time.deltaTime;
        if (deltaTimePassed >= deltaRandomGravityChange)
        {
            int rnd = Random.Range(0, 4);

            // Rerolls until a direction other than the current one comes up; each roll has a 3 in
            // 4 chance of ending the loop.
            while (gravityDirection == (GravityDirection)rnd)
            {
                rnd = Random.Range(0, 4);
            }
            Debug.Log("random grav to " + (GravityDirection)rnd);
            switch ((GravityDirection)rnd)
            {
                case GravityDirection.UP: SetGravityDirectionUP(); break;
                case GravityDirection.DOWN: SetGravityDirectionDOWN(); break;
                case GravityDirection.LEFT: SetGravityDirectionLEFT(); break;
                case GravityDirection.RIGHT: SetGravityDirectionRIGHT(); break;
            }
            // The setter has just added increaseRate, so the net change is minus increaseRate;
            // with 5, a ratio of 3 ends at -2 until Update zeroes it.
            destabilityRatio -= 2 * increaseRate; 
        }
    }
}
