using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the level, scene 1, in code as loading the scene would: objects, components, tags, names and
/// serialized fields. Art and sound are blank placeholders.
/// </summary>
public static class Level
{
    public static void Build()
    {
        Place("floor", 5, -0.5f, 60, 1, false);
        GameObject camera = Place("Main Camera", 5, 2);
        camera.AddComponent<CameraSystem>();
        GameObject music = Place("music", 5, 2);
        music.AddComponent<AudioSource>();
        Set(music.AddComponent<BGMManager>(), "BGM", new[] { new AudioClip { name = "theme" }, new AudioClip { name = "chase" } });

        GameObject ghost = Place("ghost", 6, 2.5f, 1, 1);
        ghost.tag = "Player";
        ghost.AddComponent<Rigidbody2D>().gravityScale = 0;
        ghost.AddComponent<Player>();

        // The thief walks waypoints 0 to 5, from the tap to the phone.
        GameObject thief = Place("thief", 0, 0.5f, 1, 1);
        thief.tag = "AI";
        Place("thief sprite", 0, 0.5f, 0, 0, true, thief).AddComponent<Animator>();
        Transform[] waypoints = new Transform[6];
        for (int i = 0; i < waypoints.Length; i++)
        {
            waypoints[i] = new GameObject("waypoint " + i).transform;
            waypoints[i].position = new Vector2(2 * i, 0.5f);
        }
        thief.AddComponent<NewAI>().waypoints = waypoints;

        Place("phone", 10, 0.5f, 1, 1).AddComponent<Phone>();
        GameObject water = Place("water", 0, -3, 3, 2);
        WaterTap tap = Place("tap", 0, 0.5f, 1, 1).AddComponent<WaterTap>();
        Set(tap, "water", water);
        tap.waterHeightRange = new Vector2(0, -2.5f);
        GameObject menu = Place("game over menu", 5, 2);
        menu.AddComponent<GameOverMenu>();
        menu.SetActive(false);
        MainSwitch mainSwitch = Place("main switch", 0, -1.45f, 1, 0.5f).AddComponent<MainSwitch>();
        Set(mainSwitch, "allLights", new[] { Place("lamp 1", 2, 4), Place("lamp 2", 8, 4) });
        Set(mainSwitch, "GameOverMenu", menu);

        Set(Place("floor lid switch", 5, 0.25f, 0.5f, 0.5f).AddComponent<FloorLidSwitch>(), "floorLidObj", Place("floor lid", 5, -0.5f));
        GameObject boot = Place("boot", -4, 0.25f, 0.5f, 0.5f, false);
        boot.AddComponent<Rigidbody2D>();
        boot.AddComponent<Boot>();
        GameObject ball = Place("rolling ball", 14, 0.25f, 0.5f, 0.5f, false);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Boot>().isBall = true;
        Place("Ball", 17, 2.5f, 1, 1).AddComponent<Ball>();
        Place("Light", 20, 2.5f, 1, 1).AddComponent<Light>();

        // The older thief walks between two turns, carrying the torch; its thrown fire reaches the fuse above.
        GameObject oldThief = Place("old thief", -17, 0.5f, 1, 1);
        oldThief.tag = "AI";
        oldThief.AddComponent<Rigidbody2D>().gravityScale = 0;
        Thief walker = oldThief.AddComponent<Thief>();
        walker.speed = 1;
        walker.Direction = new Vector2(1, 0);
        Place("left turn", -20, 0.5f, 1, 1).AddComponent<Trigger>().newDirection = new Vector2(1, 0);
        Place("right turn", -14, 0.5f, 1, 1).AddComponent<Trigger>().newDirection = new Vector2(-1, 0);
        GameObject torch = Place("Torch", -16.5f, 0.8f, 0.4f, 0.4f, true, oldThief);
        Set(torch.AddComponent<Torch>(), "lightSR", Place("fire", -16.5f, 1.2f, 0.3f, 0.3f, true, torch).GetComponent<SpriteRenderer>());
        Set(Place("fuse", -17, 4, 8, 1).AddComponent<Fuse>(), "lightObj", Place("fuse lamp", -17, 5));
    }

    /// <summary>
    /// An object with a blank sprite at (x, y); a width gives it a box collider.
    /// </summary>
    static GameObject Place(string name, float x, float y, float width = 0, float height = 0, bool isTrigger = true, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.position = new Vector2(x, y);
        gameObject.AddComponent<SpriteRenderer>();
        if (width > 0)
        {
            Collider2D collider = gameObject.AddComponent<Collider2D>();
            collider.size = new Vector2(width, height);
            collider.isTrigger = isTrigger;
        }
        return gameObject;
    }

    /// <summary>
    /// Sets a [SerializeField] field, as the scene's saved values would.
    /// </summary>
    public static void Set(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }
}
