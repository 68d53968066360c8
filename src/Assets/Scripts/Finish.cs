using UnityEngine;

public class Finish : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // When the Player reaches this trigger, the game returns to the menu scene.
        if ( other.tag == "Player")
        {
            Application.LoadLevel("menuScene");
        }
    }
}
