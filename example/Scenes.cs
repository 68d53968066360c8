/*
 * Builds the menu and the level in code and registers both builders with Application under the
 * scene names used by Application.Load and the scripts. Each builder creates the game objects,
 * tags and places them, adds the components and the game scripts, and wires the scripts' fields to
 * each other and to blank textures. The static fields hold the built objects so that Program and
 * the tests can reach them. Loading a scene again runs its builder again and replaces those
 * fields.
 */
using UnityEngine;

// The two scenes, built in code as the Unity scenes would hold them; blank textures stand in for the art.
public static class Scenes
{
    public static MainMenuScript menu;
    public static PlayerController player;
    public static GravitySphereController sphere;
    public static HUD hud;
    public static GameObject ground, enemy, fist, prop, potion, finish, platform, sprite, particles, enabledObject;

    public static void Register()
    {
        // The keys must match the names passed to Application.Load; Program's loop compares
        // loadedLevelName with the level's name.
        Application.scenes["menuScene"] = Menu;
        Application.scenes["level-1 - remake"] = Level;
    }

    public static void Menu()
    {
        menu = new GameObject("menu").AddComponent<MainMenuScript>();
        menu.skin = new GUISkin();
        menu.logo = new Texture(); menu.background = new Texture();
        menu.authors = new Texture(); menu.controlls = new Texture(); menu.backButton = new Texture();
    }

    public static void Level()
    {
        // A 40 by 1 box centred at y = -1, so its collider spans x from -20 to 20 and y from -1.5
        // to -0.5, just under the feet at y = -0.5; it is tagged canJumpOn, like the platform.
        ground = Make("ground", "canJumpOn", null, new Vector3(0, -1, 0));
        ground.transform.localScale = new Vector3(40, 1, 1);
        ground.AddComponent<Collider>();

        GameObject playerObject = Make("player", "Player", null, new Vector3(0, 0, 0));
        playerObject.AddComponent<Rigidbody>(); playerObject.AddComponent<Animator>(); playerObject.AddComponent<Collider>();
        player = playerObject.AddComponent<PlayerController>();
        player.Speed = 5;
        // The feet sit half a unit below the player's centre; Program and the tests send them the
        // ground contacts.
        player.feetCollider = Make("feet", "Untagged", playerObject, new Vector3(0, -0.5f, 0)).AddComponent<FeetCollider>();
        player.bounds = Make("bounds", "Untagged", playerObject, new Vector3(0, 0, 0));
        player.bounds.AddComponent<Bounds>();
        player.bodyParts = Make("bodyParts", "Untagged", playerObject, new Vector3(0, 0, 0));
        // The sphere is a child of the player and also carries GUIScript, which the tests show
        // finding both the player and the sphere from here.
        GameObject sphereObject = Make("gravitySphere", "Untagged", playerObject, new Vector3(0, 0, 0));
        sphere = sphereObject.AddComponent<GravitySphereController>();
        sphere.gravityDirection = GravitySphereController.GravityDirection.DOWN;
        sphereObject.AddComponent<GUIScript>().healthImageIcon = new Texture();

        // The camera starts 2 above the player and at z = -10; the player test shows it kept at
        // that offset as the player moves.
        GameObject cameraObject = Make("camera", "Untagged", null, new Vector3(0, 2, -10));
        player.mainCamera = cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<Rigidbody>();
        player.lightPlane = Make("lightPlane", "Untagged", null, new Vector3(0, 0, 5));
        player.lightPlane.AddComponent<Renderer>();

        hud = new GameObject("HUD").AddComponent<HUD>();
        hud.playerController = player;
        hud.gravitySphereController = sphere;
        hud.statusBars = new Texture(); hud.pixelBarGreen = new Texture(); hud.pixelBarRed = new Texture();
        hud.skin = new GUISkin(); hud.pauseBackground = new Texture();

        // The enemy stands 10 to the right of the player. Its children get world positions: the
        // ground and obstacle checks are 0.6 to its left, the side it faces at the start.
        enemy = Make("enemy", "enemy", null, new Vector3(10, 0, 0));
        enemy.AddComponent<Rigidbody>(); enemy.AddComponent<Animator>(); enemy.AddComponent<Collider>();
        EnemyController enemyController = enemy.AddComponent<EnemyController>();
        enemyController.bodyParts = Make("enemyBody", "Untagged", enemy, new Vector3(10, 0, 0));
        enemyController.groundDetector = Make("groundCheck", "Untagged", enemy, new Vector3(9.4f, -0.6f, 0));
        enemyController.groundDetector.AddComponent<EnemyGroundCheck>();
        Make("obstacleCheck", "Untagged", enemy, new Vector3(9.4f, 0, 0)).AddComponent<EnemyObstacleCheck>();
        Make("proximity", "Untagged", enemy, new Vector3(10, 0, 0)).AddComponent<EnemyProximity>();
        fist = Make("fist", "Untagged", enemy, new Vector3(9.5f, 0, 0));
        fist.AddComponent<Fist>(); fist.AddComponent<Rigidbody>();

        // Tagged movable and placed 3 right and 2 up; its damage of 10 is the base that the props
        // test adds the speed part to.
        prop = Make("prop", "movable", null, new Vector3(3, 2, 0));
        prop.AddComponent<Rigidbody>(); prop.AddComponent<Collider>();
        prop.AddComponent<PropDamageScript>().damage = 10;
        potion = Make("potion", "Untagged", null, new Vector3(-5, 0, 0));
        potion.AddComponent<prowowka>();
        finish = Make("finish", "Untagged", null, new Vector3(30, 0, 0));
        finish.AddComponent<Finish>();
        // Placed at y = 20, above the 15 that the platform test expects it to stay under.
        platform = Make("platform", "canJumpOn", null, new Vector3(-10, 20, 0));
        platform.AddComponent<PlatformScript>();
        sprite = Make("sprite", "Untagged", null, new Vector3(0, 0, 2));
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<CameraTransparency>();

        // The particle holder follows the player, carries an emitter 4 above it, and reads the
        // sphere to turn with the gravity.
        particles = Make("particles", "Untagged", null, new Vector3(0, 0, 0));
        particles.AddComponent<PositionObjectScript>().follow = playerObject;
        particles.AddComponent<SuperObjectScript>().positionObject = Make("particlesEmitter", "Untagged", particles, new Vector3(0, 4, 0));
        ParticleGravityScript particleGravity = particles.AddComponent<ParticleGravityScript>();
        particleGravity.gravitySphere = sphereObject;
        particleGravity.superObject = particles;

        enabledObject = Make("enabled", "Untagged", null, new Vector3(0, 0, 0));
        enabledObject.AddComponent<EnabledScript>();
    }

    /// <summary>
    /// Each object gets its tag and world position here. A parent also lists the child, so removing
    /// the parent takes the child out of the scene as well.
    /// </summary>
    private static GameObject Make(string name, string tag, GameObject parent, Vector3 position)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        gameObject.transform.position = position;
        if (parent != null) gameObject.transform.parent = parent.transform;
        return gameObject;
    }
}
