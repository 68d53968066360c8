using UnityEngine;

public class PositionObjectScript : MonoBehaviour {

    public GameObject follow;

    // Use this for initialization
    void Start()
    {

    }

    private void updatePosition()
    {
        // Copies the followed object's position every frame. Rotation is not copied.
        transform.position = follow.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        updatePosition();
    }
}
