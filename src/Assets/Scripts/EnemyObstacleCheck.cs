using UnityEngine;

public class EnemyObstacleCheck : MonoBehaviour {

    // Use this for initialization
	void Start () {
	
	}
	
    // Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Touching ground, movable objects or another enemy turns the parent enemy around.
        if (other.tag == "canJumpOn" || other.tag == "movable" || other.tag == "movableAndCanJumpOn" || other.tag == "enemy")
        {
            GetComponentInParent<EnemyController>().Flip();
        }
    }
}
