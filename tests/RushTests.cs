/*
 * Plays the Rush mode through PlayerRun: loading and the countdown, score growth, score points,
 * diamonds, pause, revival, game over, the comment unlock, and the recorder scene that writes
 * point XML files. Rush prefixes ToRun, so each case starts 0.1 s into a run. Scores collects
 * every printed Score value in order, and InOrder checks that pieces appear one after another.
 * Since score depends on elapsed time and speed, many checks use ranges or comparisons rather than
 * exact numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UConfig;
using Xunit;

public class RushTests
{
    // From the menu (the first day's sign-in page closed: 30 diamonds) by the start-roll button into RushScene
    // (the bar fills in about 5 s), a tap on the start panel,
    // 3, 2, 1: the run is 0.1 s old.
    private static readonly string[] ToRun = { "wait 3", "click closeBtn", "click startrollButton", "wait 6", "click bg", "wait 3.1" };

    private static string Rush(params string[] commands)
    {
        return PlayerRun.Run("AppStart", ToRun.Concat(commands).ToArray());
    }

    private static string[] Repeat(int times, params string[] commands)
    {
        // Repeats the whole group: Repeat(2, "a", "b") gives a, b, a, b.
        return Enumerable.Range(0, times).SelectMany(i => commands).ToArray();
    }

    private static List<int> Scores(string output)
    {
        // Only looks print labels, so Scores holds one value per look that showed a score.
        return Regex.Matches(output, @"label Score: (\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToList();
    }

    private static void InOrder(string output, params string[] parts)
    {
        // Each search starts after the end of the previous match, so asking for the same piece
        // twice needs two occurrences; a failure message includes the whole output.
        int at = 0;
        foreach (string part in parts)
        {
            int found = output.IndexOf(part, at, StringComparison.Ordinal);
            Assert.True(found >= 0, "not found in order: " + part + "\n" + output);
            at = found + part.Length;
        }
    }

    [Fact]
    public void StartLoadsRushAndCountsDownToTheRun()
    {
        // Looks: the loading bar at 1 s; RushScene at 6 s; right after the start tap; 1 s and 2 s
        // later; 1.5 s on; 4 s on; 1.5 s on.
        string output = PlayerRun.Run("AppStart", "wait 3", "click closeBtn", "click startrollButton", "wait 1", "look", "wait 5", "look",
            "click bg", "look", "wait 1", "look", "wait 1", "look", "wait 1.5", "look", "wait 4", "look", "wait 1.5", "look");
        List<string> screens = PlayerRun.Screens(output);
        Assert.Equal(8, screens.Count);
        // At 1 s the bar is partly full.
        Assert.Matches(@"panel LoadingPanel\nslider Slider: 0\.\d", screens[0]);
        InOrder(screens[1], "RushScene", "panel RushMainUI\nlabel Diamond/Label: 30", "panel ClickToStartGamePanel\nlabel Label: 点击开始游戏");
        Assert.Contains("label CountDown: 3", screens[2]);
        Assert.Contains("label CountDown: 2", screens[3]);
        Assert.Contains("label CountDown: 1", screens[4]);
        // No score shows during loading, the start panel or the countdown.
        Assert.All(screens.Take(5), s => Assert.DoesNotContain("label Score", s));
        Assert.Contains("label Score: ", screens[5]);
        Assert.Contains("label CountDown: 点击屏幕左右移动来躲避障碍物", screens[6]);
        Assert.DoesNotContain("ClickToStartGamePanel", screens[7]);
        Assert.DoesNotContain("error", output);
    }

    [Fact]
    public void ARunSpeedsUpScoresTimeTimesSpeedCheersAndUnlocksSkins()
    {
        // 128 looks, one second apart.
        string output = Rush(Repeat(128, "wait 1", "look"));
        List<int> scores = Scores(output);
        Assert.Equal(128, scores.Count);
        // The first second adds 1 to 20 points; from the 20th look on, every second adds 23 to 25
        // points.
        Assert.InRange(scores[1] - scores[0], 1, 20);
        for (int i = 20; i < scores.Count; i++)
        {
            Assert.InRange(scores[i] - scores[i - 1], 23, 25);
        }
        // The cheers and both skin unlocks must come in this order.
        InOrder(output, "WordTip: Let's Go!", "WordTip: 不错嘛!", "Rush/ball: rush_sphere01_tex", "Rush/ball: rush_sphere02_tex");
        string at3000 = PlayerRun.Screens(output).First(s => s.Contains("rush_sphere02_tex"));
        // The first screen to show the second Rush skin carries one of three cheers, whichever the
        // game picks.
        Assert.Matches("WordTip: (膜拜大神!|厉害了！|666！)", at3000);
    }

    [Fact]
    public void ScorePointsAddTenOncePerRunAndBringBarriersBack()
    {
        // Looks: after touching Barrier[30]; after the first and second touches of ScorePoint[0].
        // Barrier[30] is then touched once more.
        string output = Rush("touch Control Barrier[30]", "look", "touch Control ScorePoint[0]", "look",
            "touch Control ScorePoint[0]", "look", "touch Control Barrier[30]");
        List<int> scores = Scores(output);
        // The range leaves room for one point from time.
        Assert.InRange(scores[1] - scores[0], 10, 11);
        // A second pass of the same point gives no further ten.
        Assert.InRange(scores[2] - scores[1], 0, 1);
        // The first barrier touch finds nothing, while the last one, after the point was passed,
        // kills.
        InOrder(output, "missing: Barrier[30]", "label Score", "sound: die");
    }

    [Fact]
    public void QuickPassesWithTapsArePraised()
    {
        // Every 6 s the game counts the points passed and the taps of the last second: 3 and 2, or 4 and 3.
        // Taps go on all through (every 16 frames); 3 points are passed once, then 2 more at every tap.
        string[] three = { "touch Control ScorePoint[0]", "touch Control ScorePoint[1]", "touch Control ScorePoint[2]" };
        // Round i passes points 3+2i and 4+2i, so rounds 0 to 38 cover points 3 to 80, each once.
        string[] passesAndTaps = Enumerable.Range(0, 39).SelectMany(i => new[] { "touch Control ScorePoint[" + (3 + 2 * i) + "]",
            "touch Control ScorePoint[" + (4 + 2 * i) + "]", "tap", "wait 0.24", "look" }).ToArray();
        // 7.5 s in, 25 taps come at 0.28 s steps, then three points, then 39 rounds of two points
        // and a tap 0.24 s apart.
        string output = Rush(new[] { "wait 7.5" }.Concat(Repeat(5, "tap", "wait 0.28", "look")).Concat(three)
            .Concat(Repeat(20, "tap", "wait 0.28", "look")).Concat(passesAndTaps).ToArray());
        InOrder(output, "WordTip: 反应大师！", "WordTip: 神之手！！！");
    }

    [Fact]
    public void ADiamondCountsSoundsAndAnotherAppears()
    {
        string output = Rush("touch Control #diamond", "look", "touch Control Gem[19]", "look");
        // 30 to 31 to 32, each with its sound.
        InOrder(output, "sound: eat", "label Diamond/Label: 31", "sound: eat", "label Diamond/Label: 32");
        // Both diamond objects exist when touched.
        Assert.DoesNotContain("missing", output);
    }

    [Fact]
    public void PauseStopsTheRunAndContinueResetAndMainWork()
    {
        // Looks: paused at 6.5 s, 2 s later, after Continue, 3.5 s on, after Reset, and after
        // Main.
        string output = Rush("wait 6.5", "click StopBtn", "look", "wait 2", "look", "click ContinueButton", "look", "wait 3.5", "look",
            "click StopBtn", "click ResetButton", "wait 2", "look", "click bg", "wait 3.5", "click StopBtn", "click MainButton", "wait 2", "look");
        List<string> screens = PlayerRun.Screens(output);
        List<int> scores = Scores(output);
        // Continue counts down from 3 before the run's sound starts again.
        InOrder(output, "sound: rush paused", "panel RushStopPanel", "label CountDown: 3", "sound: rush\n");
        Assert.Contains("panel RushStopPanel", screens[1]);
        // Two seconds of pause add nothing.
        Assert.Equal(scores[0], scores[1]);
        Assert.DoesNotContain("RushStopPanel", screens[2]);
        Assert.True(scores[3] > scores[2]);
        // Reset returns to the tap-to-start panel in RushScene.
        Assert.Contains("label Label: 点击开始游戏", screens[4]);
        Assert.Contains("RushScene", screens[4]);
        Assert.StartsWith("scene StartScene", screens[5]);
    }

    [Fact]
    public void PauseWhileTheFirstRunsHintShowsResumesOnContinue()
    {
        // Paused at 2 s, then 2 s after Continue the score must have grown.
        List<int> scores = Scores(Rush("wait 2", "click StopBtn", "look", "click ContinueButton", "wait 2", "look"));
        Assert.True(scores[1] > scores[0]);
    }

    [Fact]
    public void FiftyDiamondsBuyOneRevival()
    {
        // 50 diamonds take the count from 30 to 80; the revival takes it back to 30. Looks: death,
        // after Yes, 3.1 s on, after Stop and 4 s, 1 s on, and the second death.
        string output = Rush(Repeat(50, "touch Control #diamond").Concat(new[] { "touch Control #Barrier", "wait 2.1", "look",
            "click YesButton", "look", "wait 3.1", "look", "click StopBtn", "wait 4", "look", "wait 1", "look", "touch Control #Barrier", "wait 2.1", "look",
            "click ReturnButton", "wait 2" }).ToArray());
        List<string> screens = PlayerRun.Screens(output);
        InOrder(output, "sound: die", "panel FuHuoPanel", "label Diamond/Label: 30", "label CountDown: 3", "sound: rush\n");
        List<int> scores = Scores(output);
        // The last Score label is higher than the one before it.
        Assert.True(scores[scores.Count - 1] > scores[scores.Count - 2]);
        // The second death offers no revival.
        Assert.DoesNotContain("FuHuoPanel", screens[5]);
        // From the second death's screen on, the score panel with the last score comes before the
        // menu scene.
        InOrder(output.Substring(output.IndexOf(screens[5], StringComparison.Ordinal)), "panel RollballScore",
            "curScore: " + scores[scores.Count - 1], "scene StartScene");
    }

    [Fact]
    public void GameOverShowsTheScoreAndOffersTheCommentOnlyOnTheFirstScore()
    {
        // Looks: first game over, after Close, after the second death, and after No.
        string output = Rush(new[] { "touch Control #Barrier", "wait 2.1", "look", "click Close", "look", "click ReplayButton", "wait 2",
            "click bg", "wait 3.5" }.Concat(Repeat(50, "touch Control #diamond")).Concat(new[] { "touch Control #Barrier", "wait 2.1",
            "look", "click NoButton", "look" }).ToArray());
        List<string> screens = PlayerRun.Screens(output);
        // The comment panel comes with the first score only.
        InOrder(screens[0], "panel RollballScore", "curScore: ", "panel CommentsToUnlockPanel");
        Assert.DoesNotContain("CommentsToUnlockPanel", screens[1]);
        Assert.Contains("panel FuHuoPanel", screens[2]);
        Assert.Contains("panel RollballScore", screens[3]);
        // After No, the score panel appears without the comment panel.
        Assert.DoesNotContain("CommentsToUnlockPanel", screens[3]);
    }

    [Fact]
    public void ACommentUnlocksRushSkin3003()
    {
        string output = Rush("touch Control #Barrier", "wait 2.1", "click GoToMask", "look", "click ReplayButton", "wait 2", "click bg", "wait 3.5",
            "touch Control #Barrier", "wait 2.1");
        // The only look comes right after GoToMask.
        string screen = PlayerRun.Screens(output)[0];
        Assert.Contains("sprite Rush/ball: rush_sphere03_tex", screen);
        Assert.DoesNotContain("CommentsToUnlockPanel", screen);
        // These two markers bracket the skin line in this order.
        InOrder(output, "Rush_sphere03:0", "Rush/ball: rush_sphere03_tex", "Rush_sphere03:1");
    }

    [Fact]
    public void TheRecorderWritesPointsByItsRulesAndStartsOverOnRestart()
    {
        // The RushTest scene writes its XML files into this folder under the test output.
        string dir = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        // Two runs: the second must give the same files, so a restart writes a new set instead of
        // adding to the old one.
        for (int run = 0; run < 2; run++)
        {
            string output = PlayerRun.Run("RushTest", "wait 2.5");
            PointList barriers = Config.GetObjByXml<PointList>("PointBarrier.xml", dir);
            PointList diamonds = Config.GetObjByXml<PointList>("PointDiamond.xml", dir);
            // Exactly three log lines begin with a parenthesis.
            Assert.Equal(3, Regex.Matches(output, @"log: \(").Count);
            Assert.Equal(new[] { 0, 1, 2 }, barriers.m_pointList.Select(p => p.index));
            Assert.All(barriers.m_pointList, p => Assert.Equal(BarrierType.BT.Barrier, p.m_type));
            // Barrier directions run 0, 1, 0.
            Assert.Equal(new[] { 0, 1, 0 }, barriers.m_pointList.Select(p => p.dir));
            Assert.Equal(new[] { 0, 1, 2, 3 }, diamonds.m_pointList.Select(p => p.index));
            Assert.All(diamonds.m_pointList, p => Assert.Equal(1, p.dir));
            // Each diamond lies further along z than the one before it; index finds that one,
            // which works because the indexes run 0 to 3 in order.
            Assert.All(diamonds.m_pointList.Skip(1), p => Assert.True(p.position.z > diamonds.m_pointList[p.index - 1].position.z));
        }
    }
}
