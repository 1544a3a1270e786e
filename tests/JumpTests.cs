/*
 * Drives the console player through scripted command lists and checks what it prints for the Helix
 * Jump mode: the start screen, taps and double jumps, obstacles and diamonds, the chain of
 * helixes, the pause panel, and death with revival. Each JumpTests case prefixes its commands with
 * Start and sends them to PlayerRun.Run, which runs a fresh process. It then cuts the output into
 * the screens printed by each look with PlayerRun.Screens and asserts on exact lines; Count counts
 * whole lines. JumpControlTests loads the player, the scripts and the engine assemblies into a
 * private AssemblyLoadContext and calls the player's Run by reflection, one command at a time.
 * Because it captures the process-wide Console.Out, it sits in a collection that never runs in
 * parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Helix Jump's jobs, played through the player's commands.</summary>
public class JumpTests
{
    // From the menu (the first day's sign-in page closed: 30 diamonds) into the game, then the commands.
    internal static readonly string[] Start = { "wait 3", "click closeBtn", "click startjumpButton", "wait 1.5" };

    /// <summary>
    /// Each call starts a new player process, so no score, diamonds or sign-in state carries from
    /// one test to another.
    /// </summary>
    private static string Play(params string[] commands)
    {
        // Start goes first, so the test's own commands only begin once the game scene has had its
        // 1.5 s to load.
        return PlayerRun.Run("AppStart", Start.Concat(commands).ToArray());
    }

    /// <summary>
    /// Counts lines equal to line and nothing longer: (?m) lets ^ and $ match at every line break,
    /// and Escape makes characters such as '[' or '.' literal; for example "sound: jump" does not
    /// match a line "sound: jumps".
    /// </summary>
    private static int Count(string text, string line)
    {
        return Regex.Matches(text, "(?m)^" + Regex.Escape(line) + "$").Count;
    }

    [Fact]
    public void StartShowsScoreBestDiamondsAndTheFirstPlayTipUntilTheNextHelix()
    {
        // Three looks give screens[0..2]: before any jump, after two taps and entering FirstHelix,
        // and after Stop, Reset and a reload; Screens keeps only chunks holding a panel, so the
        // indexes count looks.
        string output = Play("look", "tap", "tap", "touch Ball FirstHelix", "look", "click StopButton", "click ResetButton", "wait 0.5", "look");
        List<string> screens = PlayerRun.Screens(output);
        // The leading newline pins the scene line to the start of a line, with the background
        // music printed right after it.
        Assert.Contains("\nscene JumpyBallScene\nsound: BGM1\n", output);
        // TopScore ends in a bare space because no best score exists yet; the tip and TipPanel
        // show only on this first screen.
        Assert.Contains("panel RollballStop\nlabel Score: 0\nlabel TopScore: [b]最高分:[-] \nlabel Tip: 点击屏幕跳跃，空中再点一次二段跳\nlabel Diamond/Label: 30\npanel TipPanel\n", screens[0]);
        Assert.DoesNotContain("label Tip:", screens[1]);
        Assert.Contains("label Score: 0\nlabel TopScore: [b]最高分:[-] \nlabel Diamond/Label: 30\n", screens[2]);
        // Fails on "error" anywhere in the output, not only inside screens.
        Assert.DoesNotContain("error", output);
    }

    [Fact]
    public void ThreeTapsJumpTwiceTheBallLandsAndJumpsTwiceAgainButAPressOnTheUiDoesNotJump()
    {
        string[] taps = { "tap", "tap", "tap", "wait 1" };
        // The Stop and Continue clicks come before the first look, and the three tap groups come
        // after it.
        string output = Play(new[] { "click StopButton", "click ContinueButton", "look" }.Concat(taps).Concat(taps).Concat(taps).Append("look").ToArray());
        // The scene load and every look each print this scene line, so parts[1] runs from the load
        // to the first look and parts[2] runs from that look to the last one.
        string[] parts = output.Split("scene JumpyBallScene\n");
        // Only UI presses happen in parts[1], so they must not make the ball jump.
        Assert.Equal(0, Count(parts[1], "sound: jump"));
        // Nine taps give six jumps: in each group the first tap jumps, the second double-jumps and
        // the third, still in the air, does nothing; wait 1 lets the ball land before the next
        // group.
        Assert.Equal(6, Count(parts[2], "sound: jump"));
    }

    [Fact]
    public void ARunThatJumpsAndEntersEachNextHelixGoesOnForThirtySeconds()
    {
        // Entering FirstHelix begins the chain; each later helix is entered after 200 taps.
        List<string> commands = new List<string> { "touch Ball FirstHelix" };
        foreach (string helix in new[] { "HelixNormal", "HelixNormal[1]", "HelixNormal[2]" })
        {
            commands.AddRange(Enumerable.Repeat("tap", 200));
            commands.Add("touch Ball " + helix);
        }
        commands.AddRange(Enumerable.Repeat("tap", 200));
        commands.Add("look");
        string output = Play(commands.ToArray());
        // Screen 0 is the only look: the game panel must still be up, with exactly 32 points.
        Assert.Contains("panel RollballStop\nlabel Score: 32\n", PlayerRun.Screens(output)[0]);
        // No level_fail ad means the run never ended in death.
        Assert.DoesNotContain("ad: level_fail", output);
    }

    [Fact]
    public void AJumpBoardThrowsTheBallUpItLandsAndJumpsAgain()
    {
        string output = Play("touch Ball FirstHelix", "touch Ball HelixNormal", "touch Ball HelixNormal[1]", "touch Ball HelixNormal[2]", "touch Ball JumpBoard",
            "wait 2", "tap", "tap", "tap");
        // Count runs over the whole output, so every jump sound in the run counts toward the
        // three, not only those after the wait.
        Assert.Equal(3, Count(output, "sound: jump"));
    }

    [Fact]
    public void ARevivedBallLandsAndWhereTheHelixHasCollapsedItFallsAndTheGameEnds()
    {
        // The start differs from Start: "days 1" moves to the next day, and signing in there takes
        // the diamonds from 30 to 80 (see the sign-in test), enough for a revival.
        string[] commands = { "wait 3", "click closeBtn", "days 1", "click signButton/icon", "click closeBtn", "click startjumpButton", "wait 1.5",
            "tap", "tap", "touch Ball #Triangle", "click YesButton", "wait 0.5", "tap", "wait 16", "look" };
        string output = PlayerRun.Run("AppStart", commands);
        // Two taps before death and one after the revival give three jump sounds.
        Assert.Equal(3, Count(output, "sound: jump"));
        Assert.Contains("event: helix_relive\n", output);
        // After 16 s the last screen shows the score panel with no revival offer, so the game has
        // ended.
        Assert.Contains("panel RollballScore\n", PlayerRun.Screens(output)[0]);
        Assert.DoesNotContain("panel FuHuoPanel", PlayerRun.Screens(output)[0]);
    }

    [Fact]
    public void ObstaclesScoreTenWithRunAndScoreTipsAndTheHundredUnlocksASkin()
    {
        string[] commands = { "wait 1.1", "look", "touch Ball #triangle1", "look", "touch Ball #triangle1", "look", "touch Ball #triangle1", "look",
            "touch Ball #triangle1", "touch Ball #triangle1", "look" };
        // Five more obstacle touches take the score from 50 to 100, which brings the skin unlock;
        // entering FirstHelix then adds 1, giving 101.
        commands = commands.Concat(Enumerable.Repeat("touch Ball #triangle1", 5)).Concat(new[] { "look", "touch Ball FirstHelix", "wait 1.1", "look" }).ToArray();
        // Seven looks give screens[0..6], at scores 0, 10, 20, 30, 50, 100 and 101.
        List<string> screens = PlayerRun.Screens(Play(commands));
        Assert.Contains("label Score: 0\n", screens[0]);
        Assert.Contains("label Score: 10\n", screens[1]);
        Assert.Contains("label Tip: + 10\nlabel WordTip: 好戏马上开始！\n", screens[1]);
        Assert.Contains("label WordTip: 精彩！\n", screens[2]);
        // The alternation accepts either word tip, so the check holds whichever one the game
        // picks.
        Assert.Matches("label WordTip: (完美！！|绝妙！！)\n", screens[3]);
        Assert.Contains("label Score: 50\n", screens[4]);
        Assert.Contains("label WordTip: 不错嘛！\n", screens[4]);
        Assert.Contains("label Score: 100\n", screens[5]);
        Assert.Matches("label WordTip: (加油！|棒棒哒！)\n", screens[5]);
        Assert.Contains("panel UnLockSkinPanel\nsprite Jump/ball: jump_sphere01_tex\n", screens[5]);
        Assert.Contains("label Score: 101\n", screens[6]);
    }

    [Fact]
    public void ADiamondCountsSoundsAndGoesToTheCorner()
    {
        // The first touch takes the diamonds from 30 to 31. After 0.6 s the diamond has gone, and
        // the corner copy cannot be touched.
        string output = Play("touch Ball #diamond", "look", "wait 0.6", "touch Ball #diamond", "touch Ball CameraMove/diamond_1");
        Assert.Contains("sound: diamond\n", output);
        Assert.Contains("label Diamond/Label: 31\n", PlayerRun.Screens(output)[0]);
        // Both lines must be adjacent: the second diamond touch reports the object missing, and
        // the corner one reports no contact.
        Assert.Contains("missing: #diamond\nno contact: Ball CameraMove/diamond_1\n", output);
    }

    [Fact]
    public void HelixesFollowEachOtherTheBoardReversesAndOldOnesGo()
    {
        // FirstHelix/0 is touched, then again after 4.6 s when it is gone; collapse gives no
        // contact. The chain up to JumpBoard is followed by a look, then the reversed helixes and
        // a last touch of the vanished FirstHelix.
        string output = Play("touch Ball FirstHelix/0", "wait 4.6", "touch Ball FirstHelix/0", "touch Ball collapse",
            "touch Ball FirstHelix", "touch Ball HelixNormal", "touch Ball HelixNormal[1]", "touch Ball HelixNormal[2]", "touch Ball JumpBoard", "look",
            "wait 1.1", "touch Ball HelixNormalReverse", "touch Ball HelixNormalReverse[1]", "touch Ball FirstHelix");
        Assert.Contains("missing: FirstHelix/0\nno contact: Ball collapse\n", output);
        Assert.Contains("sound: jump\nlog: 变颜色\n", output);
        Assert.Contains("log: BgColor changed.", output);
        Assert.Contains("label Score: 100\n", PlayerRun.Screens(output)[0]);
        Assert.Contains("label Tip: + 100\n", PlayerRun.Screens(output)[0]);
        Assert.Contains("sound: BGM2\n", output);
        // Joining every "missing" line in order pins both their number and their order: only these
        // two objects may be gone.
        Assert.Equal("missing: FirstHelix/0|missing: FirstHelix", string.Join("|", Regex.Matches(output, "(?m)^missing: .*$").Select(m => m.Value)));
        // Only the collapse touch may fail to reach its object.
        Assert.Single(Regex.Matches(output, "no contact"));
    }

    [Fact]
    public void SpaceChangesTheBackgroundAndQPopsAHundred()
    {
        string output = Play("key Space", "key Q", "look");
        // The log carries the new EndTop colour in full, so a change to that colour breaks this
        // check.
        Assert.Contains("log: BgColor changed. EndTop: RGBA(0.600, 0.450, 0.900, 1.000)", output);
        Assert.Contains("label Tip: + 100\n", PlayerRun.Screens(output)[0]);
    }

    [Fact]
    public void StopPausesAndMutesAndStopPanelContinuesReplaysOrLeaves()
    {
        // screens[0] is taken right after Stop, screens[1] 1.1 s later while paused, and
        // screens[2] 1.1 s after Continue. Reset and then Main follow, each through the Stop
        // panel.
        string output = Play("touch Ball FirstHelix", "touch Ball HelixNormal", "touch Ball HelixNormal[1]", "touch Ball HelixNormal[2]", "touch Ball JumpBoard",
            "click StopButton", "look", "wait 1.1", "look", "click ContinueButton", "wait 1.1", "look",
            "click StopButton", "click ResetButton", "wait 0.5", "click StopButton", "click MainButton", "wait 0.5");
        List<string> screens = PlayerRun.Screens(output);
        Assert.Contains("ad: pause\n", output);
        Assert.Contains("label Score: 100\n", screens[0]);
        Assert.Contains("panel StopPanel\n", screens[0]);
        // The score is unchanged after 1.1 s on the Stop panel, so play was paused.
        Assert.Contains("label Score: 100\n", screens[1]);
        // The helix test hears BGM2 after the same route to JumpBoard; here the pause keeps it
        // from ever sounding.
        Assert.DoesNotContain("sound: BGM2", output);
        Assert.DoesNotContain("panel StopPanel", screens[2]);
        // After Continue the score has moved past 100 by 1 to 9.
        Assert.Matches("label Score: 10[1-9]\n", screens[2]);
        // Each look prints one scene line, so removing the looks leaves the scene loads: the first
        // one plus the Reset reload make 2.
        Assert.Equal(2, Count(output, "scene JumpyBallScene") - screens.Count);
        // Only the text after the last pause ad is searched, so StartScene must come from the Main
        // button.
        Assert.Contains("scene StartScene\n", output.Substring(output.LastIndexOf("ad: pause")));
    }

    [Fact]
    public void DeathOffersARevivalForFiftyDiamondsThenTheScorePanel()
    {
        // Sign-in on day two gives 80 diamonds. A triangle scores 10 and then a death; after No
        // comes the score panel; Replay and death again; Yes revives; the Cube kills; Return goes
        // to the menu.
        string[] commands = { "wait 3", "click closeBtn", "days 1", "click signButton/icon", "click closeBtn", "click startjumpButton", "wait 1.5",
            "touch Ball #triangle1", "touch Ball #Triangle", "look", "click NoButton", "look", "click ReplayButton", "wait 0.5",
            "touch Ball #Triangle", "click YesButton", "look", "touch Ball #Cube", "look", "click ReturnButton", "wait 0.5" };
        string output = PlayerRun.Run("AppStart", commands);
        List<string> screens = PlayerRun.Screens(output);
        Assert.Contains("panel FuHuoPanel\n", screens[0]);
        Assert.Contains("panel RollballScore\nsprite bg: \nlabel ScoreSprite/curScore: 10\nlabel highScore: 历史最高分 10\n", screens[1]);
        // The name is blank because no name was ever set.
        Assert.Contains("label Rankback/rankItem (0)/index: 1\nlabel Rankback/rankItem (0)/nickName: \nlabel Rankback/rankItem (0)/score: 10\n", screens[1]);
        Assert.Contains("ad: level_fail\n", output);
        Assert.Contains("event: helix_relive\n", output);
        // After Replay the best score of 10 is carried into the TopScore label.
        Assert.Contains("panel RollballStop\nlabel Score: 0\nlabel TopScore: [b]最高分:[-] 10\n", screens[2]);
        // 80 diamonds minus 50 for the revival leave 30.
        Assert.Contains("label Diamond/Label: 30\n", screens[2]);
        // The second death goes straight to the score panel, showing the revived run's score of 0.
        Assert.DoesNotContain("FuHuoPanel", screens[3]);
        Assert.Contains("label ScoreSprite/curScore: 0\n", screens[3]);
        Assert.Contains("scene StartScene\n", output.Substring(output.LastIndexOf("ad: level_fail")));
    }
}

/// <summary>
/// Tests in this collection never run alongside any other tests, because JumpControlTests swaps the
/// process-wide Console.Out.
/// </summary>
[CollectionDefinition("Alone", DisableParallelization = true)]
public class AloneCollection
{
}

/// <summary>
/// Control.MoveSpot / MoveStart are hooks for UI buttons that no button calls, so this test calls them on the scene's
/// Control. It runs the player in this process but in a load context of its own (its own copy of the stand-ins, the
/// scripts and the player, so its engine, store and listener table are not the other tests'), and alone, as it
/// reads the console the player prints to.
/// </summary>
[Collection("Alone")]
public class JumpControlTests
{
    /// <summary>
    /// Loads these three assemblies from the test output folder as fresh copies, so their static
    /// state is their own. Returning null for any other name hands it to the default context, which
    /// keeps framework and xUnit types shared.
    /// </summary>
    private class OwnCopy : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return new[] { "player", "Assembly-CSharp", "stubs" }.Contains(name.Name) ? LoadFromAssemblyPath(path) : null;
        }
    }

    [Fact]
    public void MoveSpotStopsTheMovingScriptsAndMoveStartRestartsThem()
    {
        // Types from this context differ from the ones the test project compiles against, so every
        // call below goes through reflection by name.
        OwnCopy copy = new OwnCopy();
        Assembly player = copy.LoadFromAssemblyName(new AssemblyName("player"));
        Assembly engine = copy.LoadFromAssemblyName(new AssemblyName("stubs"));
        Type control = copy.LoadFromAssemblyName(new AssemblyName("Assembly-CSharp")).GetType("Control");
        Type gameObject = engine.GetType("UnityEngine.GameObject");
        // Run is non-public and static and takes one command line; the Do action below calls it
        // once per command.
        MethodInfo run = player.GetType("Program").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static);
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Console.Out is redirected before anything runs so the player's prints land in output;
        // the finally block puts it back even if an invoke throws.
        Console.SetOut(output);
        try
        {
            // Scenes are registered first and then AppStart is loaded by name, the same scene name
            // the process-based tests pass.
            player.GetType("Scenes").GetMethod("Register").Invoke(null, null);
            engine.GetType("UnityEngine.Host").GetMethod("LoadScene").Invoke(null, new object[] { "AppStart" });
            // Do feeds Run the same text the process-based tests write to the player's stdin.
            Action<string> Do = line => run.Invoke(null, new object[] { line });
            // Replays Start so the game scene is up before the hooks are called.
            Array.ForEach(JumpTests.Start, Do);
            // Finds the GameObject named Control and asks for the Control component by this
            // context's Type, so the lookup matches the component in the loaded scene.
            object hooks = gameObject.GetMethod("GetComponent", new[] { typeof(Type) }).Invoke(gameObject.GetMethod("Find").Invoke(null, new object[] { "Control" }), new object[] { control });
            control.GetMethod("MoveSpot").Invoke(hooks, null);
            Do("tap");
            Do("key Q");
            Do("look");
            control.GetMethod("MoveStart").Invoke(hooks, null);
            Do("tap");
            Do("key Q");
            Do("look");
        }
        finally
        {
            Console.SetOut(console);
        }
        // parts[0] holds what came before the game scene loaded. parts[1] holds the MoveSpot
        // commands up to the first look's scene line. parts[2] holds that look's screen and
        // everything printed after MoveStart.
        string[] parts = output.ToString().Split("scene JumpyBallScene\n");
        Assert.DoesNotContain("sound: jump", parts[0]);
        Assert.DoesNotContain("label Tip: + 100", parts[1]);
        Assert.Contains("sound: jump\n", parts[1]);
        Assert.Contains("label Tip: + 100\n", parts[2]);
    }
}
