/*
 * Tracks whether an object tagged Player is inside this trigger. The result goes into canAtack,
 * which EnemyController reads to stop approaching, and into the parent Animator's CanAtack bool.
 */
using UnityEngine;

public class EnemyProximity : MonoBehaviour {
    public bool canAtack;

    private Animator animator;

	// Use this for initialization
    void Start()
    {
        animator = GetComponentInParent<Animator>();
	}
	
	// Update is called once per frame
    void Update()
    {
	}

    void OnTriggerEnter(Collider other)
    {
        
        if (other.transform.tag == "Player")
        {
            canAtack = true;
            animator.SetBool("CanAtack", true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        
        if (other.transform.tag == "Player")
        {
            canAtack = false;
            animator.SetBool("CanAtack", false);
        }
    }
}
