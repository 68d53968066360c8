/*
 * Runs the game from start to quit, doing Unity's part. It loads the menu and clicks its buttons
 * through GUI.click. It then steps the level one frame at a time, setting input axes and sending
 * trigger and collision messages on fixed frames. Every 50 frames it prints the state of the
 * player, sphere, HUD, enemy and sprite. When the finish brings the menu back, it clicks Exit and
 * returns 0 only if Application.quit was set.
 */
using System;
using UnityEngine;

// Plays Unity's part: loads the scenes, runs the frames, feeds the input and delivers the contacts the level's layout makes.
public static class Program
{
    /// <summary>
    /// Counts the frames run so far; Run advances it, and Main sets it back to 0 when the level
    /// starts so that the scripted frame numbers count from there.
    /// </summary>
    private static int frame;

    public static int Main()
    {
        Scenes.Register();
        Application.Load("menuScene");
        // 160 frames take the menu past its logo to the button page, which the menu test finds
        // shown after 155.
        Run(160);
        Console.WriteLine("menu " + Scenes.menu.menuState + ": " + string.Join(", ", GUI.buttons));
        GUI.click = "Start";
        Run(1);
        Console.WriteLine("loaded " + Application.loadedLevelName);

        Collider playerCollider = Scenes.player.GetComponent<Collider>();
        frame = 0;
        // The level ends when the finish at frame 400 loads the menu scene.
        while (Application.loadedLevelName == "level-1 - remake")
        {
            // At 50 frames a second the player runs right in the first second, left in the second,
            // then stands; it jumps at frame 100 (2 s), then flips gravity vertically at 125 and
            // horizontally at 150.
            float second = frame / 50f;
            Input.axes["Horizontal"] = second < 1 ? 1 : second < 2 ? -1 : 0;
            Input.axes["Jump"] = frame == 100 ? 1 : 0;
            Input.axes["VerticalGravity"] = frame == 125 ? 1 : 0;
            Input.axes["HorizontalGravity"] = frame == 150 ? -1 : 0;
            Run(1);
            // The sprite is marked visible after each frame, so it keeps fading, as the sprite
            // test shows it does while visible.
            Scenes.sprite.GetComponent<SpriteRenderer>().isVisible = true;
            if (frame % 50 == 0) Print();
            // The feet touch the ground on every frame except 100 to 125, so the jump leaves the
            // ground and the player lands again.
            if (frame == 101) Scenes.player.feetCollider.gameObject.SendMessage("OnTriggerExit", Scenes.ground.GetComponent<Collider>());
            if (frame < 100 || frame > 125) Scenes.player.feetCollider.gameObject.SendMessage("OnTriggerStay", Scenes.ground.GetComponent<Collider>());
            Scenes.sphere.gameObject.SendMessage("OnTriggerStay", Scenes.prop.GetComponent<Collider>());
            if (frame == 175) Scenes.prop.SendMessage("OnCollisionEnter", new Collision(Scenes.enemy));
            if (frame == 210) Scenes.fist.SendMessage("OnTriggerEnter", playerCollider);
            if (frame == 260) Scenes.potion.SendMessage("OnTriggerEnter", playerCollider);
            if (frame == 310) Input.keysDown.Add(KeyCode.Escape);
            if (frame == 360) GUI.click = "Resume";
            if (frame == 400) Scenes.finish.SendMessage("OnTriggerEnter", playerCollider);
        }
        Console.WriteLine("loaded " + Application.loadedLevelName);

        Run(160);
        Console.WriteLine("menu " + Scenes.menu.menuState + ": " + string.Join(", ", GUI.buttons));
        GUI.click = "Exit";
        Run(1);
        Console.WriteLine("quit: " + Application.quit);
        // The exit code is 0 only if the Exit click made the game ask to quit.
        return Application.quit ? 0 : 1;
    }

    private static void Run(int frames)
    {
        // frame counts up with i, so Main's frame checks see the count after each
        // Application.Frame.
        for (int i = 0; i < frames; i++, frame++) Application.Frame();
    }

    private static void Print()
    {
        PlayerController player = Scenes.player;
        EnemyController enemy = Scenes.enemy.GetComponent<EnemyController>();
        Vector3 position = player.transform.position, velocity = player.rigidbody.velocity;
        // frame / 50 is integer division, so t is printed in whole seconds.
        Console.WriteLine(string.Format("t={0}s player ({1}, {2}) velocity ({3}, {4}) facing {5} Health {6} | gravity {7} destability {8:0.0} | HUD bars {9:0.0} px, {10:0.0} px paused {11} | enemy {12} velocity {13} Health {14:0.0} | sprite alpha {15:0.00}",
            frame / 50, position.x, position.y, velocity.x, velocity.y, player.transform.localScale.x > 0 ? "right" : "left", player.Health,
            Scenes.sphere.gravityDirection, Scenes.sphere.destabilityRatio,
            GUI.drawn[Scenes.hud.pixelBarGreen].width, GUI.drawn[Scenes.hud.pixelBarRed].width, Time.timeScale == 0,
            enemy.enemyState, Scenes.enemy.GetComponent<Rigidbody>().velocity.x, enemy.Health, Scenes.sprite.GetComponent<SpriteRenderer>().color.a));
    }
}
