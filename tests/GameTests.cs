/*
 * xUnit tests that run the real game, read its private fields through reflection and check how its
 * states and values change. Each test gets a fresh class instance, and so a fresh Game1. Keys are
 * injected by calling MonoGame's non-public Keyboard.SetKeys. Frames are stepped with RunOneFrame,
 * and Trace records how chosen fields change until a condition holds. Parallel runs are disabled
 * because the keyboard state and MediaPlayer are static and shared by every game.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Prototipo_1_Ludum_26;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the real Game1 loop one frame at a time (an Update and a Draw a frame), with
// keys given through MonoGame's own keyboard state, and reads the game's private fields.
public class GameTests : IDisposable
{
    /// <summary>
    /// GetMethod returns null if MonoGame has no such method, and every Press call would then
    /// throw.
    /// </summary>
    static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
    /// <summary>
    /// With a variable time step, each RunOneFrame call runs a single Update. A zero
    /// InactiveSleepTime keeps an unfocused window from sleeping between frames.
    /// </summary>
    readonly Game1 game = new Game1 { IsFixedTimeStep = false, InactiveSleepTime = TimeSpan.Zero };
    bool exited;
    /// <summary>
    /// Counts every frame stepped through Frames; the title test checks the exact total.
    /// </summary>
    int frames;

    public GameTests()
    {
        // Trace uses this flag to know when the ending tests are finished.
        game.Exiting += (s, e) => exited = true;
        // Clears any keys left in the static keyboard state by the previous test.
        Press();
    }

    // The song is stopped before the game is disposed: MonoGame's streaming thread can restart a
    // source that Dispose alone stops, and the next game's song would then get a playing source.
    public void Dispose()
    {
        MediaPlayer.Stop();
        game.Dispose();
    }

    /// <summary>
    /// The field is unboxed, so T must match the field's declared type exactly.
    /// </summary>
    T Get<T>(string field) => (T)typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
    /// <summary>
    /// Converting to a string lets ints, enums and bools be compared in one form, for example
    /// "True".
    /// </summary>
    string F(string field) => Get<object>(field).ToString();
    string State => F("gameState");

    void Press(params Keys[] keys) => setKeys.Invoke(null, new object[] { new List<Keys>(keys) });

    void Frames(int n)
    {
        for (int k = 0; k < n; k++) { game.RunOneFrame(); frames++; }
    }

    // A key pressed as a person does: down for several frames, then up.
    void Tap(params Keys[] keys)
    {
        Press(keys);
        Frames(5);
        Press();
        Frames(2);
    }

    // Runs frames until done (at most max), and returns the values look gave, in order, repeats dropped.
    List<string> Trace(Func<string> look, Func<bool> done, int max = 4000)
    {
        var seen = new List<string>();
        // The done condition is checked before each frame, so if it already holds the result is
        // empty.
        for (int k = 0; !done(); k++)
        {
            Assert.True(k < max, "stuck in " + State + " at " + look());
            Frames(1);
            string v = look();
            // Only consecutive repeats are dropped, so a value such as "0" can appear again later
            // in the list.
            if (seen.Count == 0 || seen[seen.Count - 1] != v) seen.Add(v);
        }
        return seen;
    }

    /// <summary>
    /// Uses a higher cap than the default because the title sequence alone takes 3781 frames.
    /// </summary>
    void ToSheet() => Trace(() => "", () => State == "Scelte", 8000);

    /// <summary>
    /// Taps the answer key, then taps Enter once for each page that answer shows.
    /// </summary>
    void Read(Keys key, int pages)
    {
        Tap(key);
        for (int p = 0; p < pages; p++) Tap(Keys.Enter);
    }

    [Fact]
    public void StartsA500x400WindowAndLoopsItsSong()
    {
        // One frame is run so the graphics device and song are set up before they are read.
        Frames(1);
        Assert.Equal(500, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
        Assert.Equal(400, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
        Assert.Equal(MediaState.Playing, MediaPlayer.State);
        Assert.True(MediaPlayer.IsRepeating);
    }

    [Fact]
    public void TitleIntroThenMonitorAndAnalysisBringUpTheSheet()
    {
        Assert.Equal(new[] { "0", "1", "2", "3", "4", "0", "5", "6", "0" }, Trace(() => F("N_title"), () => State == "Multivac"));
        // Ties the test to the game's exact title timing.
        Assert.Equal(3781, frames);
        Assert.Equal(0, Get<Microsoft.Xna.Framework.Vector3>("cameraPosition").Y);

        Trace(() => "", () => State == "VideoSearch");
        Assert.Equal(0, Get<Microsoft.Xna.Framework.Vector2>("entrata_Multi").Y);

        var scans = new SortedSet<string>();
        bool coreList = false;
        // While tracing, also collects every N_scan value and whether Core_list was ever true.
        var seen = Trace(() =>
        {
            scans.Add(F("N_scan"));
            coreList |= Get<bool>("Core_list");
            return F("N_Begin") + " " + F("N_core");
        }, () => State == "Scelte");
        Assert.Equal(new[] { "0 0", "1 0", "0 0", "2 0", "0 0", "3 0", "0 0", "0 1", "0 2", "0 3", "0 0", "4 0", "0 0" }, seen);
        Assert.Equal(new[] { "0", "1", "2", "3" }, scans);
        Assert.True(coreList);
        // Both values are reset by the time the sheet appears.
        Assert.Equal("0 False", F("N_scan") + " " + F("Core_list"));
        Assert.Equal(1, Get<int>("N_quest"));
    }

    [Fact]
    public void SheetTurnsOnePageAPressAndAnswersOpenAndReturn()
    {
        ToSheet();
        var pages = new List<int>();
        foreach (Keys key in new[] { Keys.Up, Keys.Down, Keys.Down, Keys.Down, Keys.Up, Keys.Up })
        {
            Tap(key);
            pages.Add(Get<int>("N_quest"));
        }
        // N_quest stays between 1 and 3: extra presses at either end leave the page unchanged.
        Assert.Equal(new[] { 1, 2, 3, 3, 2, 1 }, pages);

        Tap(Keys.D1);
        Assert.Equal(1, Get<int>("N_ans"));
        Tap(Keys.Enter);
        Assert.Equal(1, Get<int>("N_quest"));
        Assert.True(Get<bool>("a_1"));
        Tap(Keys.Down);
        Assert.Equal(2, Get<int>("N_quest"));

        // Key P selects answer 10; after Enter the sheet returns to page 1 and no a_ flag is set.
        Tap(Keys.P);
        Assert.Equal(10, Get<int>("N_ans"));
        Tap(Keys.Enter);
        Assert.Equal(1, Get<int>("N_quest"));
        Assert.Equal("Scelte", State);
        for (int a = 2; a <= 8; a++) Assert.False(Get<bool>("a_" + a));
    }

    [Fact]
    public void AnswersThreeAndSixShowEachPageOnOnePressOfEnter()
    {
        ToSheet();
        var shown = new List<int>();
        foreach (var (key, pagesOf) in new[] { (Keys.D3, 3), (Keys.D6, 2) })
        {
            Tap(key);
            for (int p = 0; p < pagesOf; p++)
            {
                shown.Add(Get<int>("N_ans"));
                Tap(Keys.Enter);
            }
            shown.Add(Get<int>("N_quest"));
        }
        // Answer 3 moves through pages 3, 32 and 33, and answer 6 through 6 and 62, each returning
        // to page 1.
        Assert.Equal(new[] { 3, 32, 33, 1, 6, 62, 1 }, shown);
        Assert.True(Get<bool>("a_3") && Get<bool>("a_6"));
    }

    [Fact]
    public void AnswerNineLeadsToGameOverAndExit()
    {
        ToSheet();
        Read(Keys.D9, 1);
        Assert.Equal("GameOver", State);
        // With answer 9, N_end jumps straight to 4, whereas the bonus ending first counts through
        // 1 to 3.
        Assert.Equal(new[] { "0 True", "4 True", "4 False", "5 False", "6 False" },
            Trace(() => F("N_end") + " " + F("head_b"), () => exited));
    }

    [Fact]
    public void AllEightAnswersLeadToTheBonusEndingAndExit()
    {
        ToSheet();
        // The page counts match the ones the previous test found for answers 3 and 6.
        Read(Keys.D1, 1); Read(Keys.D2, 1); Read(Keys.D3, 3); Read(Keys.D4, 1);
        Read(Keys.D5, 1); Read(Keys.D6, 2); Read(Keys.D7, 1); Read(Keys.D8, 1);
        Assert.Equal(new[] { "0 True", "1 True", "2 True", "3 True", "4 True", "4 False", "5 False", "6 False" },
            Trace(() => F("N_end") + " " + F("head_b"), () => exited));
    }
}
