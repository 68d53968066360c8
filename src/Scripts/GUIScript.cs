/*
 * Fetches the player controller from a parent and the sphere controller from this object at start,
 * then draws the health icon on each GUI pass.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour {

	public PlayerController playerController;
	public GravitySphereController gravitySphereController;
	
	public Texture healthImageIcon;
	public Texture healthImageBar;
	public Texture destabilityImageIcon;
	public Texture destabilityImageBar;
	
	public Texture pixelBarGreen;
	public Texture pixelBarRed;	
	
	// Use this for initialization
	void Start () {
		playerController = GetComponentInParent<PlayerController> ();
		gravitySphereController = GetComponent<GravitySphereController> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
		// GUI rectangles are in pixels, so 0.05 puts the 20-pixel icon flush at the top-left
		// corner.
		UnityEngine.GUI.DrawTexture(new Rect(0.05f,0.05f, 20, 20), healthImageIcon);
	}
}
