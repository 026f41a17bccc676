/*
 * Plays each scene without a screen by feeding command lines to Program.Run, then checks
 * positions, colours, texts and printed lines. The constructor captures Console output in a fresh
 * writer, registers the scene builders and seeds Random with 1, so each test starts from the same
 * random sequence. Engine's static state outlives a test, so every test begins with Engine.Load.
 * Pickups and bites are forced by moving a spawned swimmer or shark onto the player.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is one per process, as in Unity, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game's scenes through the start's commands and frame loop, and reads what they show and print.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects everything printed during this test, scene and sound lines and Debug.Log messages
    /// included, for Count to search.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    public GameTests()
    {
        Console.SetOut(printed);
        Scenes.Register();
        UnityEngine.Random.InitState(1);
    }

    void Run(string commands)
    {
        // Each line is a separate command; an unknown one only prints a message, so it fails no
        // assertion by itself.
        foreach (var line in commands.Split('\n')) Program.Run(line);
    }

    /// <summary>
    /// Regex.Escape keeps brackets such as those in [sound] literal; matches are counted over all
    /// output of the test so far.
    /// </summary>
    int Count(string text) => Regex.Matches(printed.ToString(), Regex.Escape(text)).Count;
    static T Get<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();
    static Vector3 Pos(string name) => Engine.Find(name).transform.position;
    static Color Colour(string name) => Get<SpriteRenderer>(name).color;
    static string Score() => Get<TextMesh>("Score").text;
    static SpriteRenderer[] Icons() => Engine.Objects.Where(o => o.name == "HPIcon(Clone)").Select(o => o.GetComponent<SpriteRenderer>()).ToArray();

    /// <summary>
    /// Loads the main scene with its serialized fields set as a scene would, before the first frame.
    /// </summary>
    static MainManager LoadMain(string field = null, int value = 0)
    {
        // No frame runs here, so Start has not yet been called and a field set below is the value
        // Start reads.
        Engine.Load("Main");
        var manager = Get<MainManager>("Manager");
        if (field != null) Scenes.Set(manager, field, value);
        return manager;
    }

    /// <summary>
    /// Waits for the next swimmer or shark to come in on the right, then steers it onto the player.
    /// </summary>
    T Next<T>(string name) where T : Component
    {
        T next;
        while ((next = Engine.Objects.Where(o => o.name == name && o.transform.position.x > 9).Select(o => o.GetComponent<T>()).LastOrDefault()) == null) Run("frames 1");
        // This puts the two boxes on top of each other; callers then set the script's YPos before
        // playing a frame.
        next.transform.position = Pos("Player");
        return next;
    }

    /// <summary>
    /// Plays on, checking that the scene stays for the first frames and has changed to the next by the last.
    /// </summary>
    void LoadsBetween(int first, int last, string next)
    {
        var scene = Engine.Scene;
        // A count of 0 runs no frame, so LoadsBetween(0, n, ...) only checks that the load happens
        // within n frames.
        Run("frames " + first);
        Assert.Equal(scene, Engine.Scene);
        Run("frames " + (last - first));
        Assert.Equal(next, Engine.Scene);
    }

    PeoPlePoint Pickup(float point)
    {
        var swimmer = Next<PeoPlePoint>("Swimmer(Clone)");
        swimmer.Point = point;
        swimmer.YPos = Pos("Player").y - 0.1f;
        Run("frames 1");
        return swimmer;
    }

    void Bite()
    {
        Next<Enemy>("Shark(Clone)").YPos = Pos("Player").y;
        Run("frames 1");
    }

    [Fact]
    public void IntroTextRisesWithOutlineThenAKeyOrFifteenSecondsFadeToTitle()
    {
        Engine.Load("Arasuzi");
        Run("frames 60");
        var texts = Engine.Objects.Where(o => o.name == "StoryText(Clone)").Select(o => o.GetComponent<TextMesh>()).ToList();
        Assert.Equal(17, texts.Count);
        Assert.Equal(-9f, texts[0].transform.position.y, 2);
        Assert.Contains("<color=red>", texts[0].text);
        Assert.All(texts.Skip(1), t => Assert.True(t.color.Equals(Color.black) && !t.text.Contains("<color")));
        // Space is held and newly pressed on the first of these frames only; 230 frames later the
        // white Fade is almost opaque.
        Run("frames 1 Space\nframes 230");
        Assert.InRange(Colour("Fade").a, 0.95f, 1f);
        LoadsBetween(0, 12, "Title");

        Engine.Load("Arasuzi");
        // Without a key the scene stays for 1130 frames, about 18.8 seconds at 1/60 s each, and
        // has changed by 1150.
        LoadsBetween(1130, 1150, "Title");
    }

    [Fact]
    public void TitleStartMovesTheArrowsLeftFadesInAndLoadsMainAfterThreeSeconds()
    {
        Engine.Load("Title");
        Run("button StartButton StartOnClick\nframes 60");
        Assert.Equal(new[] { -3.5f, -1f, -3.5f, -2f }, new[] { Pos("ArrowUp").x, Pos("ArrowUp").y, Pos("ArrowDown").x, Pos("ArrowDown").y }.Select(v => MathF.Round(v, 3)));
        Assert.Equal(1f, Colour("Cover").a);
        // Counting the 61 frames already played, Main loads between frames 178 and 183, around the
        // 180 frames that make three seconds.
        LoadsBetween(117, 122, "Main");
    }

    [Fact]
    public void TitleHowToPlayAndBackSwapTheArrowsAndTheBackButton()
    {
        Engine.Load("Title");
        // Click picks the first script on Manager that has a public parameterless OnClick.
        Run("button Manager OnClick\nframes 60");
        Assert.Equal(new Vector3(3000, 0, 0), Pos("ArrowUp"));
        Assert.Equal(new Vector3(3000, 0, 0), Pos("ArrowDown"));
        Assert.Equal(new Vector3(5, -4, 0), Pos("BackButton"));
        Assert.Equal(1f, Colour("Cover").a);
        Run("button BackButton OnClick2\nframes 30");
        Assert.Equal(0f, Colour("Cover").a);
        Assert.Equal(new Vector3(-1, -1, 0), Pos("ArrowUp"));
        Assert.Equal(new Vector3(3000, 0, 0), Pos("BackButton"));
        Run("button Manager buttonjam");
        Assert.Equal(Pos("Manager"), Pos("ArrowUp"));
    }

    [Fact]
    public void TitleMouseClickAnywhereRemovesThePlane()
    {
        Engine.Load("Title");
        Run("frames 10");
        Assert.NotNull(Engine.Find("Plane"));
        Run("mouse");
        Assert.Equal(1, Count("セーフ"));
        Assert.Null(Engine.Find("Plane"));
    }

    [Fact]
    public void MainArrowsAndWasdSteerWithinBoundsWhileTheBackgroundScrolls()
    {
        var wave = LoadMain().GetComponent<PlayerMove>();
        Run("frames 30 RightArrow");
        Assert.True(Pos("Player").x > 1);
        Run("frames 300 D W");
        Assert.Equal(7.5f, Pos("Player").x);
        Assert.Equal(0f, Pos("Player").y - wave.YPosition(7.5f), 1);
        Run("frames 300 LeftArrow S");
        Assert.Equal(-7.5f, Pos("Player").x);
        Assert.Equal(-4f, Pos("Player").y - wave.YPosition(-7.5f), 1);
        var tiles = Engine.Objects.Where(o => o.name == "Wave(Clone)").Select(o => o.transform.position.x).ToList();
        Assert.Equal(3, tiles.Count);
        Assert.Equal(10.24f, tiles[1] - tiles[0], 3);
        Assert.InRange(tiles[0], -20.3f, -10f);
    }

    [Fact]
    public void MainSwimmersScoreOnceCountDownAndClearingFadesToWhiteAndGameOver()
    {
        // With a target of 300, the first 200-point swimmer leaves 100 and the second passes it.
        LoadMain("MaxScore", 300);
        Pickup(200);
        Assert.Equal("あと100ポイント", Score());
        Assert.Equal(1, Count("[sound] pickup"));
        Pickup(200);
        Assert.Equal("ゲームクリア", Score());
        // Alpha and blue both near 0.9 after 110 frames show the cover fading toward white; the
        // scene changes within 15 more.
        Run("frames 110");
        Assert.InRange(Colour("Cover").a, 0.9f, 0.99f);
        Assert.InRange(Colour("Cover").b, 0.9f, 0.99f);
        Run("frames 15");
        Assert.Equal("GameOver", Engine.Scene);
        Assert.True(GameOver_Manager.ClearFlag);
    }

    [Fact]
    public void MainSharkCostsOneHpBlinksThePlayerAndAtZeroFadesToBlackAndGameOver()
    {
        // With 2 HP one bite turns the second icon black; the blinking spans 125 frames, about two
        // seconds, and ends white before the second bite.
        LoadMain("MaxHealt", 2);
        Bite();
        Assert.Equal(1, Count("[sound] damage"));
        Assert.Equal(new[] { 1f, 0f }, Icons().Select(i => i.color.r));
        Assert.InRange(Colour("Damage").a, 0.5f, 0.8f);
        var blinks = Enumerable.Range(0, 125).Select(_ => { Run("frames 1"); return Colour("Player"); }).ToList();
        Assert.Contains(Color.yellow, blinks);
        Assert.Contains(Color.red, blinks);
        Assert.Equal(Color.white, blinks.Last());
        Bite();
        Assert.Equal(new[] { 0f, 0f }, Icons().Select(i => i.color.r));
        Run("frames 110");
        Assert.InRange(Colour("Cover").a, 0.9f, 0.99f);
        Assert.Equal(0f, Colour("Cover").b);
        Run("frames 15");
        Assert.Equal("GameOver", Engine.Scene);
        Assert.False(GameOver_Manager.ClearFlag);
    }

    [Fact]
    public void GameOverClearShowsGameClearWithItsSoundThenAKeyFadesToTitle()
    {
        GameOver_Manager.ClearFlag = true;
        Engine.Load("GameOver");
        Run("frames 60");
        Assert.Equal("", Get<TextMesh>("Text").text);
        Run("frames 2");
        Assert.Equal("Game Clear", Get<TextMesh>("Text").text);
        Assert.Equal(1, Count("[sound] clear"));
        Run("frames 1 Space\nframes 148");
        Assert.Equal(1f, Colour("Cover").a);
        LoadsBetween(0, 3, "Title");
    }

    [Fact]
    public void GameOverLossShowsTheDeathImageAndIgnoresKeysDuringTheFirstFade()
    {
        // ClearFlag is static and the builder leaves it alone, so each GameOver test sets it
        // before loading.
        GameOver_Manager.ClearFlag = false;
        Engine.Load("GameOver");
        Run("frames 1 Space");
        Assert.Equal("death", Get<SpriteRenderer>("Background").sprite.name);
        Assert.Equal("Game Over", Get<TextMesh>("Text").text);
        Assert.Equal(Color.red, Get<TextMesh>("Text").color);
        // Space pressed during the first four frames is ignored; 200 frames later the cover is
        // clear again and a key is taken.
        Run("frames 1 Space\nframes 1 Space\nframes 1 Space\nframes 200");
        Assert.Equal("GameOver", Engine.Scene);
        Assert.Equal(0f, Colour("Cover").a);
        Run("frames 1 Space");
        LoadsBetween(140, 152, "Title");
    }

    [Fact]
    public void ColorFadeRunsTimedFadesAndColourChangesAndSwitchesAtOnceForNoTime()
    {
        Engine.Load("Title");
        Run("frames 1");
        var fade = Get<ColorFade>("Cover");
        // One second of fade: after 30 frames of 1/60 s the alpha is halfway, at 0.5.
        fade.Fadein(1f);
        Run("frames 30");
        Assert.Equal(0.5f, Colour("Cover").a, 2);
        Run("frames 31");
        Assert.Equal(Color.black, Colour("Cover"));
        fade.Fadeout(0f);
        Assert.Equal(0f, Colour("Cover").a);
        Assert.Equal(1, Count("Fadeout処理の引数tに0以下の値"));
        // Halfway from the transparent black left by Fadeout(0) to opaque red is (0.5, 0, 0, 0.5).
        fade.ColorChange(Color.red, 1f);
        Run("frames 30");
        Assert.Equal(new[] { 0.5f, 0f, 0f, 0.5f }, new[] { Colour("Cover").r, Colour("Cover").g, Colour("Cover").b, Colour("Cover").a }.Select(v => MathF.Round(v, 2)));
        fade.ColorChange(Color.white);
        Run("frames 40");
        Assert.Equal(Color.white, Colour("Cover"));
        fade.Fadein(-1f);
        Assert.Equal(1, Count("Fadein処理の引数tに0以下の値"));
    }

    [Fact]
    public void HealtCapsAtTenIconsAndShowsHpAsWhiteAndTheRestBlack()
    {
        // 12 is over the cap of 10, so a message is logged and only ten icons are made.
        LoadMain("MaxHealt", 12);
        Run("frames 1");
        Assert.Equal(1, Count("HPは10を超えて指定できません"));
        var healt = Get<Healt>("HP");
        healt.HPUpdate(3);
        Assert.Equal(new[] { 1f, 1f, 1f, 0f, 0f, 0f, 0f, 0f, 0f, 0f }, Icons().Select(i => i.color.r));
        healt.HPUpdate(-2);
        Assert.All(Icons(), i => Assert.Equal(Color.black, i.color));
    }

    [Fact]
    public void PlayerDriftsLeftAndBrakesTwiceAsHardAgainstItsMotion()
    {
        LoadMain();
        Run("frames 1");
        Assert.True(Pos("Player").x < 0);
        Run("frames 20 RightArrow");
        var x = Pos("Player").x;
        Run("frames 1 RightArrow");
        // A frame's displacement times 60 is the speed in units per second: 8 after 20 frames of
        // holding RightArrow.
        Assert.Equal(8f, (Pos("Player").x - x) * 60, 3);
        x = Pos("Player").x;
        Run("frames 1 LeftArrow");
        // One frame of LeftArrow drops it to 5.9, a loss of 2.1 units per second within 1/60 s.
        Assert.Equal(5.9f, (Pos("Player").x - x) * 60, 3);
    }

    [Fact]
    public void PickupsScoreOnceAndAtLeastTwenty()
    {
        LoadMain();
        var swimmer = Pickup(5);
        // A Point of 5 still credits 20, leaving 3980 of the 4000 the text counts down from.
        Assert.Equal("あと3980ポイント", Score());
        // Calling the trigger a second time by reflection checks that a swimmer scores only once.
        typeof(PeoPlePoint).GetMethod("OnTriggerEnter2D", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(swimmer, new object[] { Get<Collider2D>("Player") });
        Assert.Equal("あと3980ポイント", Score());
        Assert.Equal(1, Count("[sound] pickup"));
    }

    [Fact]
    public void DamageIsIgnoredWhileInvincibleAndAfterTheGameHasEnded()
    {
        var manager = LoadMain();
        Run("frames 1");
        manager.Damage();
        manager.Damage();
        Assert.Equal(1, Count("[sound] damage"));
        Run("frames 121");
        manager.ScoreAdd(4000);
        manager.Damage();
        Assert.Equal(1, Icons().Count(i => i.color.r == 0));
        Assert.Equal(1, Count("[sound] damage"));
    }
}
