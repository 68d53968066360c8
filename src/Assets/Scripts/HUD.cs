/*
 * Draws the health and destability bars on every GUI pass and runs a pause menu toggled by Escape.
 * Pausing sets Time.timeScale to 0 and shows Resume, Restart and Menu buttons. Each button
 * unpauses first, so the resumed or reloaded scene runs at normal time scale.
 */
using UnityEngine;

public class HUD : MonoBehaviour {
    
    public PlayerController playerController;
    public GravitySphereController gravitySphereController;

    public Texture statusBars;
    public Texture pixelBarGreen;
    public Texture pixelBarRed;

    public float height, width; 

    private bool paused = false;
    public GUISkin skin;
    public Texture pauseBackground;

    private bool startResume;
    private bool startRestart;
    private bool startMenu;
    
    

    // Use this for initialization
    void Start()
    {
        // Screen size is captured once here, so the bars keep their start-up layout after a
        // resize, while the pause buttons read Screen directly.
        width = Screen.width;
        Debug.Log(width);
        height = Screen.height;
        Debug.Log(height);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!paused) Pause();
            else UnPause();
        }
    }

    void OnGUI()
    {
        //status bars - BACKGROUND
        if (pixelBarGreen != null)
        {
            // The fill width scales with Health out of 100: at Health 50 on a 1600 px wide screen
            // it is 1600 × 0.13 × 0.5 = 104 px.
            GUI.DrawTexture(new Rect(width * 0.075f, height * 0.043f, width * 0.13f * playerController.Health / 100, height * 0.036f), pixelBarGreen, ScaleMode.ScaleAndCrop);
        }
        if (pixelBarRed != null)
        {
            // The destability fill uses the same 0–100 scale, matching the default
            // maxDestabilityRatio of 100.
            GUI.DrawTexture(new Rect(width * 0.08f, height * 0.1f, width * 0.13f * gravitySphereController.destabilityRatio / 100, height * 0.036f), pixelBarRed, ScaleMode.ScaleAndCrop);
        }

        //status bars - FOREGROUND
        if (statusBars != null)
        {
            // The frame is drawn after both fills so that it sits on top of them.
            GUI.DrawTexture(new Rect(width * 0.03f, height * 0.03f, width * 0.18f, height * 0.11f), statusBars);
        }

        if (paused)
        {
            GUI.skin = skin;
            startResume = GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.08f), "Resume");
            startRestart = GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.44f, Screen.width * 0.2f, Screen.height * 0.08f), "Restart");
            startMenu = GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.08f), "Menu");
            if (startResume)
            {
                UnPause();
            }
            if (startRestart)
            {
                UnPause();
                // Reloads the current scene by name after restoring time scale.
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (startMenu)
            {
                UnPause();
                Application.LoadLevel("menuScene");
            }
        }
    }

    public void Pause()
    {
        Time.timeScale = 0f;
        paused = true;
    }

    public void UnPause()
    {
        paused = false;
        Time.timeScale = 1f;
    }
}
