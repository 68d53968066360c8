using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene; the scenes are example/'s, as the game joins the scripts.
public class SceneTest
{
    protected const string Level = "level-1 - remake";

    protected PlayerController player { get { return Scenes.player; } }
    protected GravitySphereController sphere { get { return Scenes.sphere; } }
    protected EnemyController enemy { get { return Scenes.enemy.GetComponent<EnemyController>(); } }
    protected Rigidbody enemyBody { get { return Scenes.enemy.GetComponent<Rigidbody>(); } }

    public SceneTest()
    {
        // Static state outlives a test, so each test empties the scene and resets quit, platform,
        // time scale and axes before registering the scenes.
        Application.Load("");
        Application.quit = false;
        Application.platform = RuntimePlatform.WindowsPlayer;
        Time.timeScale = 1;
        Input.axes.Clear();
        Scenes.Register();
    }

    protected static void StartLevel(int frames)
    {
        Application.Load(Level);
        Frames(frames);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Application.Frame();
    }

    protected static void Click(string button)
    {
        // The click is taken during the next frame.
        GUI.click = button;
        Frames(1);
    }

    protected static void Press(KeyCode key)
    {
        Input.keysDown.Add(key);
        Frames(1);
    }

    // delivers a contact with the other object's collider, as the level's physics would
    protected static void Touch(Component target, string message, Component other)
    {
        target.gameObject.SendMessage(message, other.GetComponent<Collider>());
    }
}
