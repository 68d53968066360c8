/*
 * Drives a patrolling enemy as a three-state machine run from FixedUpdate. Each physics step casts
 * a ray 25 units in the facing direction, and a hit on an object tagged Player switches to
 * PLAYERINSIGHT and stores that transform for PlayerInSight to read. IDLE flips facing every 5
 * seconds, WALK sets horizontal velocity from Speed, and PLAYERINSIGHT turns toward the player and
 * walks until within 1 unit or until the child EnemyProximity reports it can attack. Once Health
 * reaches zero, isAlive is false and no state runs.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {
    
    public enum EnemyState {IDLE, WALK, PLAYERINSIGHT};

    private Transform playerTransform;
    private Transform transform;
    private Rigidbody rigidbody;

    /// <summary>
    /// Seconds spent in IDLE since the last flip; reset to 0 after each flip.
    /// </summary>
    private float timeBuffer = 0.0f;

    public bool isAlive = true;
    public GameObject groundDetector;
    public EnemyProximity playerDetector;
    public GameObject bodyParts;
    public EnemyState enemyState;
    public Animator animator;

    public float velocityDamageMin = 20; //wartość prędkości, która zadaje obrażenia
    public float velocityDamageReduction = 10;//o ile ma zmniejszać obrażenia (w zależności od prędkości)
    public float Health = 100;
    public float Speed = 5;
    public bool isFacingLeft = true;
    public float sightRange = 30.0f;


    // Use this for initialization
    void Start()
    {
        transform = GetComponent<Transform>();
        playerDetector = GetComponentInChildren<EnemyProximity>();
        animator = GetComponent<Animator>();
        rigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // Catches damage applied through GetDamageOfVelocity, which lowers Health without calling
        // Death itself.
        if (Health <= 0)
        {
            Death();
        }


        if (isAlive)
        {
            Vector3 direction = new Vector3(0, 0, 0);


            if (isFacingLeft) { direction.x = -1.0f; }
            else { direction.x = 1.0f; }

            /**
             * sprawdzanie, czy w zasiegu wzroku jest gracz
             **/
            Ray ray = new Ray(transform.position, direction);
            RaycastHit hit;

            // The ray range is fixed at 25 and does not depend on sightRange, which PlayerInSight
            // uses to leave the state.
            bool seePlayer = Physics.Raycast(ray, out hit, 25.0f);

            if (seePlayer)
            {
                // A hit on anything else leaves enemyState unchanged.
                if (hit.transform.tag == "Player")
                {
                    enemyState = EnemyState.PLAYERINSIGHT;
                    playerTransform = hit.transform;
                }
            }

            switch (enemyState)
            {
                case EnemyState.IDLE:
                    Idle();
                    break;
                case EnemyState.WALK:
                    Walk();
                    break;
                case EnemyState.PLAYERINSIGHT:
                    PlayerInSight();
                    break;
            }
        }
    }

    void LateUpdate()
    {
        // The animator receives the full velocity magnitude, so falling or being pushed also
        // counts as movement.
        animator.SetFloat("Speed", Mathf.Abs(rigidbody.velocity.magnitude));
    }

    private void Idle()
    {
        timeBuffer+=Time.deltaTime;
        if (timeBuffer >= 5.0f )
        {
            Flip();
            timeBuffer = 0;
        }
    }

    private void Walk()
    {
        Vector3 velocity = GetComponent<Rigidbody>().velocity;
        if (isFacingLeft) 
        { 
            velocity.x = -Speed;
        }
        if (!isFacingLeft) 
        {
            velocity.x = Speed;
        }
        GetComponent<Rigidbody>().velocity = velocity;
    }

    private void PlayerInSight()
    {
        // Distance uses only x and y and ignores z; a player offset by (3, 4) gives 5.
        float distance = Mathf.Sqrt(Mathf.Pow(playerTransform.position.x - transform.position.x,2) + Mathf.Pow(playerTransform.position.y - transform.position.y, 2));

        // Beyond sightRange the state drops to WALK, but the rest of this call still runs with the
        // stored player transform.
        if (distance > sightRange) { enemyState = EnemyState.WALK; }

        if (playerTransform.position.x - transform.position.x < 0 && !isFacingLeft) { Flip(); }
        if (playerTransform.position.x - transform.position.x > 0 && isFacingLeft) { Flip(); }

        // While the proximity trigger reports canAtack, this call does not set velocity; otherwise
        // the enemy walks until it is within 1 unit horizontally.
        if (!(playerDetector.canAtack))
        {
            if (Mathf.Abs(playerTransform.position.x - transform.position.x) > 1)
            {
                Walk();
            }
            else
            {
            }
        }

        
    }

    /// <summary>
    /// Mirrors this object by negating localScale.x and toggles isFacingLeft, which also reverses
    /// the ray direction. If bodyParts is unassigned, nothing changes.
    /// </summary>
    public void Flip()
    {
        if (bodyParts != null)
        {
            Transform bodyTransform = GetComponent<Transform>();
            Vector3 theScale = bodyTransform.localScale;
            theScale.x *= -1;
            bodyTransform.localScale = theScale;

            isFacingLeft = !isFacingLeft;
        }
    }
    

    

    public void Death()
    {
        isAlive = false;
        animator.SetTrigger("Death");
    }

    public void Destroy()
    {
        Destroy(this.gameObject);
    }

    public void GetDamage(float damage)
    {
        Health -= damage;
        if (Health <= 0)
        {
            Death();
        }
    }

    public void GetDamageOfVelocity(float velocity)
    {
        if (velocity >= velocityDamageMin)
        {
            // With the defaults, min 20 and reduction 10, a velocity of 30 removes 3 health and a
            // velocity of 19 removes none.
            Health -= velocity/velocityDamageReduction;
        }
    }

    public void Finish()
    {
        animator.speed = 0.0f;
    }
}
