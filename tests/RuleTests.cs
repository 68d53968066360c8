/*
 * Checks edge cases of the game's rules through the SceneTest helpers. Each test loads a scene or
 * level, sets input axes, fields or messages, advances frames and asserts on health, gravity
 * direction, destability, velocity, level name or menu buttons. State lives in the static Scenes
 * registry, Input and GUI. The SceneTest constructor resets it before each test, and tests run one
 * at a time.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on, related cases together.
public class RuleTests : SceneTest
{
    [Fact]
    public void OtherTagsChangeNothing()
    {
        StartLevel(1);
        // The new object carries only a collider, so each handler below gets a contact it has no
        // case for, and health 60 would show any heal or damage.
        Transform thing = new GameObject("thing").transform;
        thing.gameObject.AddComponent<Collider>();
        player.Health = 60;
        Touch(Scenes.potion.transform, "OnTriggerEnter", thing);
        Touch(Scenes.finish.transform, "OnTriggerEnter", thing);
        Touch(Scenes.fist.transform, "OnTriggerEnter", thing);
        Touch(player.feetCollider, "OnTriggerExit", thing);
        // An upward speed of 40 would make the prop's collision count if the other object
        // qualified.
        Scenes.prop.GetComponent<Rigidbody>().velocity = new Vector3(0, 40, 0);
        Scenes.prop.SendMessage("OnCollisionEnter", new Collision(thing.gameObject));
        Frames(1);
        Assert.Equal(60, player.Health);
        Assert.Equal(100, enemy.Health);
        Assert.Equal(Level, Application.loadedLevelName);
        Assert.True(player.feetCollider.bCanJump);
    }

    [Fact]
    public void SlowHitsDoNoVelocityDamageAndHealthStopsAtZero()
    {
        StartLevel(1);
        // A speed of 19 must cost nothing, 5000 must take health from 100 to 0, and a further hit
        // of 10 must not go below 0.
        player.GetDamageOfVelocity(19);
        enemy.GetDamageOfVelocity(19);
        Assert.Equal(100, player.Health);
        Assert.Equal(100, enemy.Health);
        player.GetDamageOfVelocity(5000);
        Assert.Equal(0, player.Health);
        player.GetDamage(10);
        Assert.Equal(0, player.Health);
    }

    [Fact]
    public void GravityTurnsOnlyAfterTheDelayAndNotToTheSameDirection()
    {
        StartLevel(0);
        // A decreaseRate of 0 keeps decay out of the final destability check.
        sphere.decreaseRate = 0;
        Frames(11);
        Input.axes["VerticalGravity"] = 1;
        Frames(1);
        Input.axes["VerticalGravity"] = 0;
        // This horizontal press comes five frames after the vertical turn, so the test expects it
        // to be ignored and the direction to stay UP.
        Input.axes["HorizontalGravity"] = 1;
        Frames(5);
        Assert.Equal(GravitySphereController.GravityDirection.UP, sphere.gravityDirection);
        Input.axes["HorizontalGravity"] = 0;
        // This asks for UP, the current direction, so after 30 frames destability must still read
        // 5.
        Input.axes["VerticalGravity"] = 1;
        Frames(30);
        Assert.Equal(5, sphere.destabilityRatio);
    }

    [Fact]
    public void DestabilityStaysBetweenZeroAndItsMaximum()
    {
        StartLevel(11);
        // From 99, two frames of turning must not pass 100, and 1100 idle frames must bring it to
        // exactly 0.
        sphere.destabilityRatio = 99;
        Input.axes["VerticalGravity"] = 1;
        Frames(2);
        Assert.InRange(sphere.destabilityRatio, 99, 100);
        Input.axes["VerticalGravity"] = 0;
        Frames(1100);
        Assert.Equal(0, sphere.destabilityRatio);
    }

    [Fact]
    public void DeadPlayerNeitherMovesNorJumpsNorTurnsGravity()
    {
        StartLevel(11);
        player.GetDamage(100);
        Input.axes["Horizontal"] = 1;
        Input.axes["Jump"] = 1;
        Input.axes["VerticalGravity"] = 1;
        Frames(1);
        Assert.Equal(new Vector3(0, 0, 0), player.rigidbody.velocity);
        Assert.Equal(GravitySphereController.GravityDirection.DOWN, sphere.gravityDirection);
        // Even a direct trigger contact from the sphere must leave the prop at rest once the
        // player is dead.
        Touch(sphere, "OnTriggerStay", Scenes.prop.transform);
        Assert.Equal(new Vector3(0, 0, 0), Scenes.prop.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void MenuHasNoBackWithoutItsTextureAndNoExitOnTheWebPlayer()
    {
        Application.platform = RuntimePlatform.WindowsWebPlayer;
        Application.Load("menuScene");
        // With a web player platform and no back texture, neither Exit nor Back should be drawn,
        // so clicking Back leaves the state at AUTHORS.
        Scenes.menu.backButton = null;
        Frames(155);
        Assert.Equal(new[] { "Start", "Controlls", "Authors" }, GUI.buttons);
        Click("Authors");
        Click("Back");
        Assert.Empty(GUI.buttons);
        Assert.Equal(MainMenuScript.MenuState.AUTHORS, Scenes.menu.menuState);
    }

    [Fact]
    public void PauseStopsFixedUpdateAndEscapeResumes()
    {
        StartLevel(1);
        // While paused, five frames of held input must leave x velocity at 0; after the second
        // Escape, one frame gives 5.
        Press(KeyCode.Escape);
        Input.axes["Horizontal"] = 1;
        Frames(5);
        Assert.Equal(0, player.rigidbody.velocity.x);
        Press(KeyCode.Escape);
        Frames(1);
        Assert.Equal(5, player.rigidbody.velocity.x);
        Assert.DoesNotContain("Resume", GUI.buttons);
    }
}
