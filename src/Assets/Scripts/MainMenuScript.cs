/*
 * Runs the start menu as a state machine drawn in OnGUI. A logo screen shows for logoTime seconds,
 * then the main menu, whose buttons load the first level, quit, or open full-screen authors or
 * controls pages that return through Back. Button results are stored in flags, acted on after the
 * switch, and then cleared on each pass.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	
	public enum MenuState { LOGO, MENU, AUTHORS, CONTROLLS };
	public GUISkin skin;
	public float logoTime = 3.0f;
	
	private bool startGame = false;
	private bool startControlls = false;
	private bool startAuthors = false;
	private bool startExit = false;
	private bool startBack = false;
	public Texture logo, background, authors, controlls, backButton;
	public MenuState menuState;
	private float logoTimer;

	// Use this for initialization
	void Start () {

        menuState = MenuState.LOGO;
	}
	
	void OnGUI ()
	{
		GUI.skin = skin;
		
		switch(menuState)
		{
		case MenuState.LOGO:
			if(logo!=null)
			{
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), logo);
			}
			// The timer advances once per OnGUI call, and OnGUI can run several times per frame
			// for layout and input events, so the logo may leave sooner than logoTime seconds.
			logoTimer += Time.deltaTime;
			break;
		case MenuState.MENU:
			if(background!=null)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
			}
			
			startGame = GUI.Button(new Rect(Screen.width*0.35f, Screen.height * 0.18f, Screen.width*0.38f, Screen.height * 0.08f), "Start");
			startControlls = GUI.Button(new Rect(Screen.width*0.35f, Screen.height * 0.30f, Screen.width*0.38f, Screen.height * 0.08f), "Controlls");
			startAuthors = GUI.Button(new Rect(Screen.width*0.35f, Screen.height * 0.42f, Screen.width*0.38f, Screen.height * 0.08f), "Authors");
			
			// No Exit button is drawn on the Windows web player, so startExit stays false there.
			if(Application.platform != RuntimePlatform.WindowsWebPlayer)
			{
				startExit = GUI.Button(new Rect(Screen.width*0.35f, Screen.height * 0.54f, Screen.width*0.38f, Screen.height * 0.08f), "Exit");
			}
			break;
		case MenuState.AUTHORS:
			if(authors!=null)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), authors);
			}
			
			if(backButton!=null)
			{
				// Back is offered only when a backButton texture is assigned; the texture itself
				// is not drawn.
				startBack = GUI.Button(new Rect(Screen.width*0.42f, Screen.height * 0.78f, Screen.width*0.16f, Screen.height * 0.08f), "Back");
			}
			break;
		case MenuState.CONTROLLS:
			if(controlls!=null)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), controlls);
			}
			
			if(backButton!=null)
			{
				startBack = GUI.Button(new Rect(Screen.width*0.42f, Screen.height * 0.78f, Screen.width*0.16f, Screen.height * 0.08f), "Back");
			}
			break;
		}
		
		if(startGame)
		{
            Application.LoadLevel("level-1 - remake");
		}
		if(startControlls)
		{
			menuState = MenuState.CONTROLLS;
		}
		if(startAuthors)
		{
			menuState = MenuState.AUTHORS;
		}
		if(startExit)
		{
			Application.Quit();
		}
		if(startBack)
		{
			menuState = MenuState.MENU;
		}
		
		startGame = false; startControlls = false; startAuthors = false; startBack = false;
		
		if(logoTimer>=logoTime)
		{
			menuState = MenuState.MENU;
			logoTimer = 0;
		}
	}
	
	void Update () {
	
	}
}
