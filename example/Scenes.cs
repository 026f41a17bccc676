// The game's four scenes, built in code as Unity builds them from its scene files: objects, their
// components and the values of their serialized fields. Art and sounds are blank placeholders with a name.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Engine.Load looks the name up in this table, so this must run before the first Load;
    /// registering again only overwrites the same four entries.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["Arasuzi"] = Arasuzi;
        Engine.Scenes["Title"] = Title;
        Engine.Scenes["Main"] = MainScene;
        Engine.Scenes["GameOver"] = GameOver;
    }

    /// <summary>
    /// Sets a field of a script, private ones included, as a scene's data does.
    /// </summary>
    public static void Set(Component c, string field, object value) =>
        c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);

    /// <summary>
    /// AddComponent runs a script's Awake before the loop below sets its fields, so Awake sees
    /// default values, while Start, called in the first frame, sees the set ones; a misspelt field
    /// name ends in a NullReferenceException.
    /// </summary>
    static T Add<T>(GameObject o, params (string field, object value)[] fields) where T : Component, new()
    {
        var c = o.AddComponent<T>();
        foreach (var (field, value) in fields) Set(c, field, value);
        return c;
    }

    /// <summary>
    /// A prefab is kept out of Engine.live, so it never gets Start or Update and Show never lists
    /// it; only the copies made by Instantiate join the scene.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, bool prefab = false)
    {
        var o = new GameObject(name, prefab);
        o.transform.position = new Vector3(x, y);
        return o;
    }

    /// <summary>
    /// The sprite is a fresh placeholder whose name is what Show prints and what tests compare.
    /// </summary>
    static SpriteRenderer Art(GameObject o, string sprite, Color color) =>
        Add<SpriteRenderer>(o, ("sprite", new Sprite { name = sprite }), ("color", color));

    /// <summary>
    /// The renderer goes on first so that it already exists when ColorFade is added and its Awake
    /// would run.
    /// </summary>
    static GameObject Cover(string name, Color color)
    {
        var o = Make(name);
        Art(o, "blank", color);
        o.AddComponent<ColorFade>();
        return o;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Arasuzi()
    {
        // A template passed in as BaseObj; its copies in the scene appear as StoryText(Clone).
        var text = Make("StoryText", 0, 0, true);
        text.AddComponent<TextMesh>();
        var story = Make("Story");
        Add<arasuzi>(story, ("BaseObj", text), ("Fade", Cover("Fade", Color.white)));
        story.AddComponent<await>();
    }

    static void Title()
    {
        var cover = Cover("Cover", Color.black);
        var up = Make("ArrowUp", -1, -1).AddComponent<Image>();
        var down = Make("ArrowDown", -1, -2).AddComponent<Image>();
        var backButton = Make("BackButton", 5, -4);
        var backImage = backButton.AddComponent<Image>();
        var manager = Make("Manager", -4, 0);
        // StartManager and back get the same cover and images, so both act on the same objects;
        // back also gets the manager's object.
        Add<StartManager>(manager, ("obj", cover), ("TestImage", up), ("Test2Image", down), ("Test3Image", backImage));
        Add<back>(backButton, ("obj", cover), ("TestImage", up), ("Test2Image", down), ("Test3Image", backImage), ("Manager", manager));
        Add<StartButton>(Make("StartButton", 1, -1), ("obj", cover), ("Buttan", up), ("Buttan2", down));
        Add<SousaButtan>(Make("HowToPlay", 1, -2), ("obj", cover));
        var plane = Make("Plane", -6, 3);
        Art(plane, "plane", Color.white);
        plane.AddComponent<PlaneMouse>();
    }

    static void MainScene()
    {
        var player = Make("Player", 0, -2);
        player.tag = "Play";
        Art(player, "surfer", Color.white);
        player.AddComponent<ColorFade>();
        // The default 1 by 1 box: Triggers reports the player with a swimmer or shark once their
        // centres are less than one unit apart on both axes.
        player.AddComponent<Collider2D>();
        var swimmer = Make("Swimmer", 0, 0, true);
        Art(swimmer, "swimmer", Color.white);
        swimmer.AddComponent<PeoPlePoint>();
        swimmer.AddComponent<Collider2D>();
        var shark = Make("Shark", 0, 0, true);
        Art(shark, "shark", Color.white);
        shark.AddComponent<Enemy>();
        shark.AddComponent<Collider2D>();
        var icon = Make("HPIcon", 0, 0, true);
        Art(icon, "heart", Color.white);
        var hp = Make("HP", -8, 4);
        Add<Healt>(hp, ("HealtObj", icon));
        var score = Make("Score", 4, 4).AddComponent<TextMesh>();
        var cover = Cover("Cover", Color.black);
        Add<Fadeout>(cover, ("obj", cover));
        var damage = Cover("Damage", new Color(1, 0, 0, 0));
        var tile = Make("Wave", 0, 0, true);
        Art(tile, "wave", Color.white);
        Add<BackMove>(Make("Back"), ("LoopObj", tile));
        var manager = Make("Manager");
        // The two extra sprites belong to no object and are reachable only through these fields.
        Add<MainManager>(manager, ("Player", player), ("Peoples", swimmer), ("Enemy", shark), ("HealtObj", hp), ("ScoreText", score),
            ("FadeObj", cover), ("DamageFade", damage), ("People2Image", new Sprite { name = "swimmer2" }), ("Enemy2Image", new Sprite { name = "shark2" }));
        // PlayerMove sits on the manager object, not on the player, and gets three speeds.
        Add<PlayerMove>(manager, ("SinSpeed", new[] { 40f, 70f, 110f }));
        // Three sources on one object, matching the count of the three clips given to SEPlay.
        var sources = new[] { manager.AddComponent<AudioSource>(), manager.AddComponent<AudioSource>(), manager.AddComponent<AudioSource>() };
        Add<SEPlay>(manager, ("Se", new[] { Clip("splash"), Clip("pickup"), Clip("damage") }), ("SEPlayer", sources));
        manager.AddComponent<await>();
    }

    static void GameOver()
    {
        var background = Art(Make("Background"), "beach", Color.white);
        var text = Make("Text", 0, 1).AddComponent<TextMesh>();
        var cover = Cover("Cover", new Color(0, 0, 0, 0));
        var manager = Make("Manager");
        Add<GameOver_Manager>(manager, ("obj", cover), ("clear", text), ("BackGround", background), ("DeathImage", new Sprite { name = "death" }));
        manager.AddComponent<await>();
        // AudioSource is not a MonoBehaviour, so adding it runs nothing; the clip is in place
        // before the first frame's Start calls.
        manager.AddComponent<AudioSource>().clip = Clip("clear");
    }
}
