/*
 * Turns the parent enemy around and sets it to WALK when this sensor leaves a collider tagged
 * canJumpOn.
 */
using UnityEngine;

public class EnemyGroundCheck : MonoBehaviour {
    public bool canGoForward;
    public float lastTime;
    // Use this for initialization
    void Start()
    {
        lastTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // lastTime is set only in Start, so canGoForward becomes false 0.3 seconds after start.
        if (Time.time - lastTime > 0.3f)
        {
            canGoForward = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Transform>().tag == "canJumpOn")
        {
            GetComponentInParent<EnemyController>().Flip();
            GetComponentInParent<EnemyController>().enemyState = EnemyController.EnemyState.WALK;
        }
    }



   
}
