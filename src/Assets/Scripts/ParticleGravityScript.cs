/*
 * Moves and rotates superObject to match the current gravity direction of a
 * GravitySphereController. On each frame, changeDirection compares the sphere's direction with the
 * last one applied. Only on a change does it write fixed coordinates into the position object held
 * by SuperObjectScript and set a fixed rotation on superObject.
 */
using UnityEngine;

public class ParticleGravityScript : MonoBehaviour {

    public GameObject gravitySphere;
    public GameObject superObject;

    private SuperObjectScript superObjectScript;
    private GravitySphereController controllerGravity;
    /// <summary>
    /// Last direction applied. Start copies the sphere's direction into it before the first
    /// changeDirection, so no layout is applied until the direction first changes.
    /// </summary>
    private GravitySphereController.GravityDirection prevGravityDirection = GravitySphereController.GravityDirection.DOWN;
	
	// Use this for initialization
	void Start () {
        
        controllerGravity = gravitySphere.GetComponent<GravitySphereController>();
        superObjectScript = superObject.GetComponent<SuperObjectScript>();

        prevGravityDirection = controllerGravity.gravityDirection;

        changeDirection();
	}
    private void changeDirection()
    {
        if (controllerGravity.gravityDirection == GravitySphereController.GravityDirection.UP && prevGravityDirection != GravitySphereController.GravityDirection.UP)
        {
            // Only y is overwritten, so x keeps whatever an earlier direction set; after LEFT set
            // x to 3, switching to UP leaves x at 3.
            Vector3 position = superObjectScript.positionObject.transform.position;
            position.y = 0;
            Quaternion quaternion = Quaternion.Euler(0, 90, 0);
            superObjectScript.positionObject.transform.position = position;
            superObject.transform.rotation = quaternion;

            prevGravityDirection = GravitySphereController.GravityDirection.UP;
        }
        else if (controllerGravity.gravityDirection == GravitySphereController.GravityDirection.DOWN && prevGravityDirection != GravitySphereController.GravityDirection.DOWN)
        {
            Vector3 position = superObjectScript.positionObject.transform.position;
            position.y = 4;
            Quaternion quaternion = Quaternion.Euler(0, 0, 120);
            superObjectScript.positionObject.transform.position = position;
            superObject.transform.rotation = quaternion;

            prevGravityDirection = GravitySphereController.GravityDirection.DOWN;
        }
        else if (controllerGravity.gravityDirection == GravitySphereController.GravityDirection.LEFT && prevGravityDirection != GravitySphereController.GravityDirection.LEFT)
        {
            // LEFT and RIGHT set both x and y, mirroring x at 3 and -3, unlike UP and DOWN, which
            // set only y.
            Vector3 position = superObjectScript.positionObject.transform.position;
            position.x = 3;
            position.y = 2;
            Quaternion quaternion = Quaternion.Euler(90, -90, 0);
            superObjectScript.positionObject.transform.position = position;
            superObject.transform.rotation = quaternion;

            prevGravityDirection = GravitySphereController.GravityDirection.LEFT;
        }
        else if (controllerGravity.gravityDirection == GravitySphereController.GravityDirection.RIGHT && prevGravityDirection != GravitySphereController.GravityDirection.RIGHT)
        {
            Vector3 position = superObjectScript.positionObject.transform.position;
            position.x = -3;
            position.y = 2;
            Quaternion quaternion = Quaternion.Euler(90, 90, 0);
            superObjectScript.positionObject.transform.position = position;
            superObject.transform.rotation = quaternion;

            prevGravityDirection = GravitySphereController.GravityDirection.RIGHT;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Each branch runs only on the frame the direction differs from prevGravityDirection, so
        // polling every frame changes nothing otherwise.
        changeDirection();
    }

}
