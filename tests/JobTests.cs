/*
 * Checks each job of the game on the scenes that Scenes builds: the menu pages, player movement
 * and damage, the gravity sphere, the HUD and pause, the enemy, props, potion, finish, sprite
 * fading, particles, the follower, the platform, the bounds and EnabledScript. Each test loads a
 * scene with SceneTest's helpers and steps frames. It sets Input axes, clicks GUI buttons or sends
 * trigger messages, then asserts on fields of the scripts and stub objects, such as velocities,
 * health, GUI.drawn rectangles and the loaded level name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job of the game.
public class JobTests : SceneTest
{
    [Fact]
    public void MenuShowsTheLogoThenItsPagesAndStartLoadsTheLevel()
    {
        Application.Load("menuScene");
        // The logo is drawn by frame 140 and the four buttons by frame 155.
        Frames(140);
        Assert.True(GUI.drawn.ContainsKey(Scenes.menu.logo));
        Frames(15);
        Assert.Equal(new[] { "Start", "Controlls", "Authors", "Exit" }, GUI.buttons);
        Click("Controlls");
        Frames(1);
        Assert.True(GUI.drawn.ContainsKey(Scenes.menu.controlls));
        Assert.Equal(new[] { "Back" }, GUI.buttons);
        Click("Back");
        Click("Authors");
        Frames(1);
        Assert.True(GUI.drawn.ContainsKey(Scenes.menu.authors));
        Click("Back");
        // The menu stays up after Exit sets Application.quit, so the Start click after it still
        // loads the level.
        Click("Exit");
        Assert.True(Application.quit);
        Click("Start");
        Assert.Equal(Level, Application.loadedLevelName);
    }

    [Fact]
    public void PlayerRunsTurnsAndJumpsOnlyFromTheGround()
    {
        StartLevel(0);
        player.transform.position = new Vector3(4, 1, 0);
        Input.axes["Horizontal"] = -1;
        Frames(1);
        // Speed 5 with the axis at -1 gives -5. Facing left sets the x scale of the player and the
        // bounds to -1, the Animator gets the unsigned speed, and the camera goes to the player's
        // x, y + 2 and z = -10, which is (4, 3, -10).
        Assert.Equal(-5, player.rigidbody.velocity.x);
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.Equal(-1, player.bounds.transform.localScale.x);
        Assert.Equal(5, player.GetComponent<Animator>().GetFloat("Speed"));
        Assert.Equal(new Vector3(4, 3, -10), player.mainCamera.transform.position);
        Input.axes["Horizontal"] = 1;
        Frames(1);
        Assert.Equal(1, player.bounds.transform.localScale.x);

        Input.axes["Jump"] = 1;
        Frames(1);
        // Jump held on the ground gives 0.2 upward within one frame.
        Assert.Equal(0.2f, player.rigidbody.velocity.y, 4);
        Assert.True(player.GetComponent<Animator>().GetBool("Jump"));
        player.rigidbody.velocity = new Vector3(0, 0, 0);
        // With Jump still held and the feet on the ground, no new jump comes in the first 5
        // frames, yet one has come after 15.
        for (int i = 0; i < 15; i++)
        {
            if (i == 5) Assert.Equal(0, player.rigidbody.velocity.y);
            Touch(player.feetCollider, "OnTriggerStay", Scenes.ground.transform);
            Frames(1);
        }
        Assert.Equal(0.2f, player.rigidbody.velocity.y, 4);

        player.rigidbody.velocity = new Vector3(0, 0, 0);
        Frames(20);
        // Once the feet leave the ground, Jump gives no velocity and the Animator's InAir is set.
        Touch(player.feetCollider, "OnTriggerExit", Scenes.ground.transform);
        Frames(1);
        Assert.Equal(0, player.rigidbody.velocity.y);
        Assert.True(player.GetComponent<Animator>().GetBool("InAir"));
    }

    [Fact]
    public void DamageHurtsAndKillsThePlayerAndTheAnimationEventsReloadTheLevel()
    {
        StartLevel(1);
        // 30 direct damage and 5 from a speed of 50 leave 65, so speed damage is a tenth of the
        // speed; the enemy, fist and prop tests below use the same rate.
        player.GetDamage(30);
        player.GetDamageOfVelocity(50);
        Assert.Equal(65, player.Health);
        Material light = player.lightPlane.GetComponent<Renderer>().material;
        // The light plane is red 14 frames after the hit and white again by frame 16.
        Frames(14);
        Assert.Equal(Color.red, light.GetColor("_Color"));
        Frames(2);
        Assert.Equal(Color.white, light.GetColor("_Color"));
        // Health above 100 is cut back to 100 within a frame.
        player.Health = 150;
        Frames(1);
        Assert.Equal(100, player.Health);
        player.GetDamage(100);
        Assert.False(player.isAlive);
        Assert.True(player.GetComponent<Animator>().GetBool("Death"));

        PlayerController first = player;
        // Restart reloads the level within 2 frames, giving a new PlayerController; Finish stops
        // the Animator and reloads within 1 frame.
        first.gameObject.SendMessage("Restart");
        Frames(2);
        Assert.NotSame(first, player);
        PlayerController second = player;
        second.gameObject.SendMessage("Finish");
        Frames(1);
        Assert.Equal(0, second.GetComponent<Animator>().speed);
        Assert.NotSame(second, player);
    }

    [Fact]
    public void GravityAxesTurnTheSphereWhichPushesPropsAndEnemies()
    {
        StartLevel(0);
        // With decreaseRate at 0 the destability does not fall, so 11 frames of horizontal gravity
        // leave the ratio at 10.
        sphere.decreaseRate = 0;
        Frames(10);
        Input.axes["VerticalGravity"] = 1;
        Frames(1);
        Assert.Equal(GravitySphereController.GravityDirection.UP, sphere.gravityDirection);
        Input.axes["VerticalGravity"] = 0;
        Input.axes["HorizontalGravity"] = 1;
        Frames(11);
        Assert.Equal(GravitySphereController.GravityDirection.RIGHT, sphere.gravityDirection);
        Assert.Equal(10, sphere.destabilityRatio);

        enemyBody.velocity = new Vector3(0, 0, 0);
        Touch(sphere, "OnTriggerStay", Scenes.prop.transform);
        Touch(sphere, "OnTriggerStay", enemy);
        // 0.02 × 50 × 1.2 = 1.2: the push of 50 grows by 2 % per point of destability (20 % at
        // 10), and AddForce keeps 0.02 of it; the enemy gets a fifth of that, 0.24.
        float push = 0.02f * 50 * (1 + 2 * 10 / 100f);
        Assert.Equal(push, Scenes.prop.GetComponent<Rigidbody>().velocity.x, 4);
        Assert.Equal(push / 5, enemyBody.velocity.x, 4);
    }

    [Fact]
    public void DestabilityTurnsGravityAtRandom()
    {
        StartLevel(1);
        // With the ratio held near 100, gravity is still DOWN after 95 frames and has changed by
        // 105, when the ratio stands at 95 = 100 + 5 - 2 × 5.
        sphere.miltiplier = 1;
        sphere.decreaseRate = 0;
        sphere.destabilityRatio = 100;
        Frames(95);
        Assert.Equal(GravitySphereController.GravityDirection.DOWN, sphere.gravityDirection);
        Frames(10);
        Assert.NotEqual(GravitySphereController.GravityDirection.DOWN, sphere.gravityDirection);
        Assert.Equal(100 + 5 - 2 * 5, sphere.destabilityRatio);
    }

    [Fact]
    public void HudDrawsTheBarsAndPausesOnEscape()
    {
        StartLevel(1);
        sphere.decreaseRate = 0;
        player.Health = 50;
        sphere.destabilityRatio = 20;
        Frames(1);
        // Each bar is 800 × 0.13 times its fraction: health 50 of 100 gives 52 px, and destability
        // 20 gives 20.8 px.
        Assert.Equal(800 * 0.13f * 0.5f, GUI.drawn[Scenes.hud.pixelBarGreen].width, 3);
        Assert.Equal(800 * 0.13f * 0.2f, GUI.drawn[Scenes.hud.pixelBarRed].width, 3);
        Assert.True(GUI.drawn.ContainsKey(Scenes.hud.statusBars));
        // Escape sets timeScale to 0 and shows the three pause buttons; Resume and Restart both
        // set it back to 1, and Menu loads the menu scene.
        Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "Resume", "Restart", "Menu" }, GUI.buttons);
        Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Press(KeyCode.Escape);
        PlayerController first = player;
        Click("Restart");
        Assert.NotSame(first, player);
        Assert.Equal(1, Time.timeScale);
        Press(KeyCode.Escape);
        Click("Menu");
        Assert.Equal("menuScene", Application.loadedLevelName);
    }

    [Fact]
    public void GuiScriptFindsThePlayerAndTheSphereAndDrawsTheHealthIcon()
    {
        StartLevel(1);
        GUIScript icon = sphere.GetComponent<GUIScript>();
        Assert.Same(player, icon.playerController);
        Assert.Same(sphere, icon.gravitySphereController);
        Assert.True(GUI.drawn.ContainsKey(icon.healthImageIcon));
    }

    [Fact]
    public void EnemyIdlesTurningThenChasesThePlayerItSees()
    {
        StartLevel(0);
        player.transform.position = new Vector3(0, 10, 0);
        // With the player at (0, 10), away from the enemy, the enemy is still idle and facing left
        // at 245 frames and has turned by 255; facing right sets its x scale to -1.
        Frames(245);
        Assert.Equal(EnemyController.EnemyState.IDLE, enemy.enemyState);
        Assert.True(enemy.isFacingLeft);
        Frames(10);
        Assert.False(enemy.isFacingLeft);
        Assert.Equal(-1, Scenes.enemy.transform.localScale.x);

        player.transform.position = new Vector3(20, 0, 0);
        // A player at x = 20, right of the enemy at 10, brings a chase at 5; a player at x = 5
        // brings one at -5.
        Frames(1);
        Assert.Equal(EnemyController.EnemyState.PLAYERINSIGHT, enemy.enemyState);
        Assert.Equal(5, enemyBody.velocity.x);
        player.transform.position = new Vector3(5, 0, 0);
        Frames(1);
        Assert.Equal(-5, enemyBody.velocity.x);

        enemyBody.velocity = new Vector3(0, 0, 0);
        // In proximity the enemy stops and sets CanAtack; once the player is out of range, a
        // player at 9.5, half a unit from the enemy, still leaves its speed at 0.
        Touch(enemy.GetComponentInChildren<EnemyProximity>(), "OnTriggerEnter", player);
        Frames(1);
        Assert.True(Scenes.enemy.GetComponent<Animator>().GetBool("CanAtack"));
        Assert.Equal(0, enemyBody.velocity.x);
        Touch(enemy.GetComponentInChildren<EnemyProximity>(), "OnTriggerExit", player);
        player.transform.position = new Vector3(9.5f, 0, 0);
        Frames(1);
        Assert.Equal(0, enemyBody.velocity.x);

        // A player 35 units to the left sends the enemy back to WALK.
        player.transform.position = new Vector3(-25, 0, 0);
        Frames(1);
        Assert.Equal(EnemyController.EnemyState.WALK, enemy.enemyState);
    }

    [Fact]
    public void EnemyTurnsAtEdgesAndObstaclesAndDiesOfDamage()
    {
        StartLevel(0);
        player.transform.position = new Vector3(0, 10, 0);
        Frames(1);
        // When the ground check loses the ground, the enemy walks right at 5, and an obstacle
        // touching its obstacle check turns it back to face left.
        Touch(enemy.groundDetector.transform, "OnTriggerExit", Scenes.ground.transform);
        Frames(1);
        Assert.Equal(EnemyController.EnemyState.WALK, enemy.enemyState);
        Assert.Equal(5, enemyBody.velocity.x);
        Touch(enemy.GetComponentInChildren<EnemyObstacleCheck>(), "OnTriggerEnter", Scenes.prop.transform);
        Assert.True(enemy.isFacingLeft);

        // 30 direct damage and 10 from a speed of 100 leave 60, and 60 more kills the enemy.
        enemy.GetDamage(30);
        enemy.GetDamageOfVelocity(100);
        Assert.Equal(60, enemy.Health);
        enemy.GetDamage(60);
        Assert.False(enemy.isAlive);
        Assert.True(Scenes.enemy.GetComponent<Animator>().GetBool("Death"));
        Scenes.enemy.SendMessage("Finish");
        Assert.Equal(0, Scenes.enemy.GetComponent<Animator>().speed);
        // A ray from x = 20 toward -x meets the enemy's unit box at x = 10.5, 9.5 away and so
        // within 15; after Destroy no collider lies on y = 0 within range, and the ray misses.
        Ray ray = new Ray(new Vector3(20, 0, 0), new Vector3(-1, 0, 0));
        RaycastHit hit;
        Assert.True(Physics.Raycast(ray, out hit, 15));
        Scenes.enemy.SendMessage("Destroy");
        Assert.False(Physics.Raycast(ray, out hit, 15));
    }

    [Fact]
    public void FistHurtsThePlayer()
    {
        StartLevel(1);
        Scenes.fist.GetComponent<Rigidbody>().velocity = new Vector3(30, 0, 0);
        Touch(Scenes.fist.transform, "OnTriggerEnter", player);
        // 15 for the blow plus a tenth of the fist's speed of 30 gives 18.
        Assert.Equal(100 - 15 - 3, player.Health);
    }

    [Fact]
    public void PropsHurtThePlayerAndEnemies()
    {
        StartLevel(1);
        Assert.Equal(0.7f, Scenes.prop.GetComponent<Rigidbody>().drag);
        Scenes.prop.GetComponent<Rigidbody>().velocity = new Vector3(0, 40, 0);
        // Each hit costs the prop's damage of 10 plus a tenth of its speed of 40.
        Scenes.prop.SendMessage("OnCollisionEnter", new Collision(player.gameObject));
        Scenes.prop.SendMessage("OnCollisionEnter", new Collision(Scenes.enemy));
        Assert.Equal(100 - 10 - 4, player.Health);
        Assert.Equal(100 - 10 - 4, enemy.Health);
    }

    [Fact]
    public void PotionHealsUpTo100AndIsGone()
    {
        StartLevel(1);
        player.Health = 70;
        // The potion heals only up to 100 and is removed a frame later, so SendMessage skips it on
        // the second touch and health stays at 70.
        Touch(Scenes.potion.transform, "OnTriggerEnter", player);
        Frames(1);
        Assert.Equal(100, player.Health);
        player.Health = 70;
        Touch(Scenes.potion.transform, "OnTriggerEnter", player);
        Assert.Equal(70, player.Health);
    }

    [Fact]
    public void FinishLoadsTheMenu()
    {
        StartLevel(1);
        Touch(Scenes.finish.transform, "OnTriggerEnter", player);
        Frames(1);
        Assert.Equal("menuScene", Application.loadedLevelName);
    }

    [Fact]
    public void SpriteFadesWhileVisibleAndIsOpaqueWhileNot()
    {
        StartLevel(1);
        SpriteRenderer sprite = Scenes.sprite.GetComponent<SpriteRenderer>();
        Assert.Equal(10, sprite.sortingOrder);
        sprite.isVisible = true;
        Frames(20);
        // Alpha falls while the sprite is visible, returns to 1 on the first frame it is not, and
        // after 150 visible frames lies between 0.3 and 0.31.
        Assert.InRange(sprite.color.a, 0.85f, 0.95f);
        sprite.isVisible = false;
        Frames(1);
        Assert.Equal(1, sprite.color.a);
        sprite.isVisible = true;
        Frames(150);
        Assert.InRange(sprite.color.a, 0.3f, 0.31f);
    }

    [Fact]
    public void ParticleHolderTakesTheRotationOfTheGravity()
    {
        StartLevel(10);
        Transform holder = Scenes.particles.transform;
        Transform emitter = Scenes.particles.GetComponent<SuperObjectScript>().positionObject.transform;
        // Vertical gravity turns the holder 90° about y (y = w = 0.7071); 20 frames of gravity to
        // the left give the second rotation and move the emitter to (3, 2, 0).
        Input.axes["VerticalGravity"] = 1;
        Frames(1);
        Assert.Equal(new[] { 0, 0.7071f, 0, 0.7071f }, Rounded(holder.rotation));
        Assert.Equal(new Vector3(0, 0, 0), emitter.position);
        Input.axes["VerticalGravity"] = 0;
        Input.axes["HorizontalGravity"] = -1;
        Frames(20);
        Assert.Equal(new[] { 0.5f, -0.5f, 0.5f, 0.5f }, Rounded(holder.rotation));
        Assert.Equal(new Vector3(3, 2, 0), emitter.position);
    }

    /// <summary>
    /// Rounds each part to 4 places so that float error does not break the exact array comparison.
    /// </summary>
    private static float[] Rounded(Quaternion rotation)
    {
        return new[] { rotation.x, rotation.y, rotation.z, rotation.w }.Select(f => (float)System.Math.Round(f, 4)).ToArray();
    }

    [Fact]
    public void FollowerKeepsToItsTarget()
    {
        StartLevel(0);
        // One frame brings the particle holder to the player's position.
        player.transform.position = new Vector3(3, 4, 0);
        Frames(1);
        Assert.Equal(player.transform.position, Scenes.particles.transform.position);
    }

    [Fact]
    public void PlatformStaysUnderMaxHeight()
    {
        StartLevel(1);
        // The platform starts at y = 20 and is at 15 once the level runs.
        Assert.Equal(new Vector3(-10, 15, 0), Scenes.platform.transform.position);
    }

    [Fact]
    public void BoundsTurnAboutZEachFrame()
    {
        StartLevel(0);
        // Ten frames at 9 make the asserted 90° turn about z, whose rotation has z = w = sin 45° ≈
        // 0.7071.
        player.bounds.GetComponent<Bounds>().rotateSpeed = 9;
        Frames(10);
        Assert.Equal(0.7071f, player.bounds.transform.rotation.z, 3);
        Assert.Equal(0.7071f, player.bounds.transform.rotation.w, 3);
    }

    [Fact]
    public void EnabledScriptSwitchesItselfOff()
    {
        StartLevel(1);
        // The script has turned off its own enabled flag by the time the level has started.
        Assert.False(Scenes.enabledObject.GetComponent<EnabledScript>().enabled);
    }
}
