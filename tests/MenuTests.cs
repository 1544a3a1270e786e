/*
 * Checks the start and the main menu through PlayerRun: the Boot scene, logo then menu, the tab
 * pages and their marks, daily sign-in rewards, rankings, skins, settings, help and the back key.
 * Menu starts from AppStart and waits 3 s, so the logo has given way to the menu with the first
 * day's sign-in page. It returns only the screens printed by look. Assertions match exact printed
 * lines, so label paths, their order and line breaks all matter. Several cases play a short game
 * to see what the menu shows afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The start and the main menu's jobs, played through the player's commands.</summary>
public class MenuTests
{
    // The menu after the logo, the first day's sign-in page open (signed: 30 diamonds).
    private static List<string> Menu(params string[] commands)
    {
        // Three seconds passes the logo, which the next test shows still up at 1 s and gone by 2.2
        // s.
        return PlayerRun.Screens(PlayerRun.Run("AppStart", new[] { "wait 3" }.Concat(commands).ToArray()));
    }

    [Fact]
    public void BootStaysOnBootAsTheSignatureCheckRefuses()
    {
        // Boot prints only its scene line, at start and on look, so the whole output is exactly
        // those two lines and no panel.
        string output = PlayerRun.Run("Boot", "wait 1", "look");
        Assert.Equal("scene Boot\nscene Boot\n", output);
    }

    [Fact]
    public void StartShowsLogoThenMenuWithDiamondsThenSignPage()
    {
        // Looks at 1 s (logo), at 2.2 s (menu, no sign page yet) and 0.4 s later (sign page up);
        // the two clicks name buttons that do not exist.
        string output = PlayerRun.Run("AppStart", "wait 1", "look", "wait 1.2", "look", "click promoButton", "click videoShareBtn", "wait 0.4", "look");
        List<string> screens = PlayerRun.Screens(output);
        Assert.StartsWith("scene AppStart\npanel GalveRaLogoPanel\n", screens[0]);
        // Diamonds read 0 before anything has been signed.
        Assert.StartsWith("scene StartScene\npanel BackgroundPanel\nlabel StartPanel/Masonry/Num: 0\n", screens[1]);
        Assert.DoesNotContain("GalveRaLogoPanel", screens[1]);
        Assert.DoesNotContain("panel SignPanel", screens[1]);
        Assert.Contains("missing: promoButton\nmissing: videoShareBtn\n", output);
        Assert.Contains("panel SignPanel", screens[2]);
        Assert.DoesNotContain("error:", output);
    }

    [Fact]
    public void EachTabBringsItsPageAndMarksItsTabAndCloseBringsTheTabsBack()
    {
        // pages[j] and tabs[j] pair up by index.
        string[] pages = { "SignPanel", "RankingsPanel", "SkinPanel", "HelpPanel", "SettingPanel" };
        string[] tabs = { "signButton", "rankingButton", "skinButton", "helpButton", "setButton" };
        List<string> commands = new List<string> { "look" };
        // The first look already shows the sign page open at start, so clicks begin with the
        // second tab.
        foreach (string tab in tabs.Skip(1))
        {
            commands.AddRange(new[] { "click " + tab + "/icon", "wait 0.2", "look" });
        }
        // Closing settings gives screens[5] with no page open; clicking the settings tab again
        // gives screens[6].
        commands.AddRange(new[] { "click SettingPanel/closeBtn", "wait 0.2", "look", "click setButton/icon", "wait 0.2", "look" });
        List<string> screens = Menu(commands.ToArray());
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // For every screen i only page i is shown, and only tab i carries the selection
                // mark.
                Assert.Equal(i == j, screens[i].Contains("panel " + pages[j] + "\n"));
                Assert.Equal(i == j, screens[i].Contains(tabs[j] + "/icon/selecticon"));
            }
        }
        // 30 diamonds come from the first day's sign-in.
        Assert.Contains("label StartPanel/Masonry/Num: 30", screens[5]);
        // Removing "noselecticon" first leaves "selecticon:" to match only a selected mark.
        Assert.DoesNotContain("selecticon:", screens[5].Replace("noselecticon", ""));
        // Just one panel line remains, so no page is open.
        Assert.Single(Regex.Matches(screens[5], "\npanel "));
        Assert.Contains("setButton/icon/selecticon", screens[6]);
    }

    [Fact]
    public void SignInGivesDiamondsDayByDayUnlocksSkinOnDayTwoAndStartsOverAfterAMissedDay()
    {
        // Looks: the sign page, the menu after reopening on the same day, day two's sign page, the
        // menu, the menu 3.5 s later, and the menu after skipping a day.
        List<string> screens = Menu("wait 1", "look", "click SignPanel/closeBtn", "click signButton/icon", "click SignPanel/closeBtn", "look",
            "days 1", "click signButton/icon", "wait 1.1", "look", "click SignPanel/closeBtn", "look", "wait 3.5", "look",
            "days 2", "click signButton/icon", "click SignPanel/closeBtn", "look");
        Assert.Contains("sprite Day1/GetDay/Get: get", screens[0]);
        Assert.DoesNotContain("Day2/GetDay", screens[0]);
        // Opening the sign page again on the same day adds nothing.
        Assert.Contains("Num: 30\n", screens[1]);
        Assert.Contains("sprite Day2/GetDay/Get: get", screens[2]);
        Assert.Contains("panel UnLockSkinPanel\nsprite Rush/ball: rush_sphere05_tex\n", screens[2]);
        // Day two adds 50: from 30 to 80.
        Assert.Contains("Num: 80\n", screens[3]);
        Assert.DoesNotContain("UnLockSkinPanel", screens[4]);
        // 80 + 30 = 110, the first day's amount again, so the run of days started over.
        Assert.Contains("Num: 110\n", screens[5]);
    }

    [Fact]
    public void RankingsRankThePlayerOnceByTheirBestAndShowSelfLinesRankedOrNot()
    {
        // Each t scores ten, as the obstacle test shows, and die ends the run.
        string t = "touch Ball #triangle1", die = "touch Ball #Triangle";
        // Looks: rankings before any game; the Jump tab after a 20-point game by Ann; the score
        // panel after games of 50 and then 10; and rankings after a Rush run ended on a barrier.
        List<string> screens = Menu("click SignPanel/closeBtn", "click rankingButton/icon", "wait 0.2", "look", "click setButton/icon", "type nameInput Ann", "click SureBtn",
            "click SettingPanel/closeBtn", "click startjumpButton", "wait 1.5", t, t, die, "click ReturnButton", "wait 3", "click rankingButton/icon", "wait 0.2", "click Tabs/jumpBtn", "look",
            "click RankingsPanel/closeBtn", "click startjumpButton", "wait 1.5", t, t, t, t, t, die, "click ReplayButton", "wait 0.5", t, die, "look", "click ReturnButton", "wait 3",
            "click startrollButton", "wait 6", "click bg", "wait 4", "touch Control #Barrier", "wait 2.1", "click Close", "click ReturnButton", "wait 3", "click rankingButton/icon", "wait 0.2", "look");
        // Builds the four lines of a first-place entry for Ann at path with score.
        Func<string, string, string> row = (path, score) => "sprite " + path + "/OneRabking: rank1\nsprite " + path + "/headPortrait/man: man\nlabel " + path + "/Name: Ann\nlabel " + path + "/Score: " + score + "\n";
        // No score yet: empty lists, self lines unranked.
        Assert.Contains("label Rush/Self/Rabking: 未上榜\nsprite Rush/Self/headPortrait/man: man\nlabel Rush/Self/Name: \nlabel Rush/Self/Score: \nlabel Jump/Self/Rabking: 未上榜\n", screens[0]);
        Assert.Contains("label Jump/Self/Score: \n", screens[0]);
        Assert.DoesNotContain("/Tab/Grid/", screens[0]);
        // One game of 20: one row, the player's, and the self line ranks it.
        Assert.Contains(row("Jump/Self", "20") + row("Jump/Tab/Grid/0", "20"), screens[1]);
        Assert.DoesNotContain("Grid/1/", screens[1]);
        Assert.Contains("Tabs/jumpBtn/select", screens[1]);
        Assert.DoesNotContain("Tabs/rushBtn/select", screens[1]);
        // Then 50 and 10: still one row, the best; the score panel's top three hold just it.
        Assert.Contains("label ScoreSprite/curScore: 10\nlabel highScore: 历史最高分 50\nlabel Rankback/rankItem (0)/index: 1\nlabel Rankback/rankItem (0)/nickName: Ann\n"
            + "label Rankback/rankItem (0)/score: 50\nlabel Rankback/rankItem (1)/index: 2\nlabel Rankback/rankItem (1)/nickName: \nlabel Rankback/rankItem (1)/score: 0\n", screens[2]);
        // A Rush run, submitted twice (by RushGameControl and by the score panel): one row.
        string score = Regex.Match(screens[3], "label Rush/Self/Score: (\\d+)\n").Groups[1].Value;
        Assert.Contains(row("Rush/Self", score) + row("Rush/Tab/Grid/0", score) + row("Jump/Self", "50") + row("Jump/Tab/Grid/0", "50"), screens[3]);
        // Even though the Rush score was submitted twice, there is no second row.
        Assert.DoesNotContain("Grid/1/", screens[3]);
        Assert.Contains("Tabs/rushBtn/select", screens[3]);
    }

    [Fact]
    public void SkinsShowLocksSelectOwnedOnesExplainLockedOnesAndCloseSendsTheChoice()
    {
        // Signing in on day two unlocks Rush skin 5. Looks: the skin page; after picking Rush 5
        // and the locked Jump 2; after closing the lock panel and clicking Rush 5 again.
        string output = PlayerRun.Run("AppStart", "wait 3", "click SignPanel/closeBtn", "days 1", "click signButton/icon", "click SignPanel/closeBtn",
            "click skinButton/icon", "wait 0.2", "look", "click Rush/UIGrid/BallClone[5]", "click Jump/UIGrid/BallClone[2]", "look",
            "click SkinLockPanel/mask", "click Rush/UIGrid/BallClone[5]", "look", "click SkinPanel/closeBtn");
        List<string> screens = PlayerRun.Screens(output);
        string rush = "sprite Rush/UIGrid/BallClone/unlock: rush_sphere0";
        string jump = "sprite Jump/UIGrid/BallClone/unlock: jump_sphere0";
        // locked and selected begin with a newline, so they must directly follow an unlock line.
        string locked = "\nsprite Rush/UIGrid/BallClone/lock: lock\n", selected = "\nsprite Rush/UIGrid/BallClone/unlock/Sprite: selected\n";
        Assert.Contains(rush + "0_tex" + selected + rush + "1_tex" + locked, screens[0]);
        Assert.Contains(rush + "4_tex" + locked + rush + "5_tex\n" + rush + "6_tex" + locked, screens[0]);
        Assert.Contains(jump + "0_tex" + selected.Replace("Rush", "Jump") + jump + "1_tex" + locked.Replace("Rush", "Jump"), screens[0]);
        // Six Rush locks plus five Jump locks.
        Assert.Equal(6 + 5, Regex.Matches(screens[0], "/lock: lock").Count);
        // After picking Rush 5, clone 0 loses its selected line.
        Assert.Contains(rush + "0_tex\n" + rush + "1_tex", screens[1]);
        Assert.Contains(rush + "5_tex" + selected, screens[1]);
        Assert.Contains("sprite SkinLockPanel/bg/BallClone/unlock: jump_sphere02_tex\nlabel SkinLockPanel/bg/GetLabel/Describe: 分数达到1000可解锁此皮肤\n", screens[1]);
        // The locked Jump skin's panel shows no got-mark.
        Assert.DoesNotContain("GetSprite", screens[1]);
        Assert.Contains("label SkinLockPanel/bg/GetLabel/Describe: 连续登录两天可解锁此皮肤\nsprite SkinLockPanel/bg/GetLabel/GetSprite: get\n", screens[2]);
        // Closing the page prints these three logs, in this order.
        Assert.Contains("log: SkinRushChange:3005\nlog: GetFuWuQi:3005\nlog: SkinRushChange:sphere05\n", output);
        Assert.DoesNotContain("error:", output);
    }

    [Fact]
    public void SettingsRefuseAnEmptyNameSubmitNameSexAndVolumesAndShowThemAfterAGame()
    {
        // Looks: a fresh settings page; after submitting; the menu after a game; the reopened
        // settings page. An empty name is submitted first.
        string output = PlayerRun.Run("AppStart", "wait 3", "click SignPanel/closeBtn", "click setButton/icon", "wait 0.2", "look", "type nameInput", "click SureBtn",
            "type nameInput Ann", "click SexSelect/woman", "slide MusicSlider/bg 0.3", "slide SoundSlider/bg 0.6", "click SureBtn", "look",
            "click SettingPanel/closeBtn", "click startjumpButton", "wait 1.5", "click StopButton", "click MainButton", "wait 2", "look",
            "click setButton/icon", "wait 0.2", "look");
        // Keeps only screens showing the menu background.
        List<string> screens = PlayerRun.Screens(output).Where(s => s.Contains("panel BackgroundPanel")).ToList();
        // Defaults: empty name, man, and both sliders at 1.
        Assert.Contains("input nameInput: \ntoggle SexSelect/man: True\ntoggle SexSelect/woman: False\nslider MusicSlider/bg: 1\nslider SoundSlider/bg: 1\nsprite photo/man: man\n", screens[0]);
        // An empty name is refused with a toast.
        Assert.Contains("toast: 输入名字为空，请重新输入\n", output);
        Assert.Contains("toast: 提交成功\n", output);
        Assert.Contains("toggle SexSelect/man: False\ntoggle SexSelect/woman: True\n", screens[1]);
        Assert.Contains("sprite photo/woman: woman\n", screens[1]);
        Assert.DoesNotContain("photo/man", screens[1]);
        // Back from a game on a signed day: no sign-in page; the new settings page reads what was submitted and saved.
        Assert.DoesNotContain("SignPanel", screens[2]);
        // Values set before the game are shown on a new settings page.
        Assert.Contains("panel SettingPanel\ninput nameInput: Ann\ntoggle SexSelect/man: False\ntoggle SexSelect/woman: True\nslider MusicSlider/bg: 0.3\nslider SoundSlider/bg: 0.6\nsprite photo/woman: woman\n", screens[3]);
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        List<string> screens = Menu("click helpButton/icon", "wait 0.2", "look", "click HelpPanel/closeBtn", "wait 0.2", "look");
        Assert.Contains("panel HelpPanel\n", screens[0]);
        Assert.DoesNotContain("HelpPanel", screens[1]);
    }

    [Fact]
    public void BackKeyConfirmsExitAndTheGameQuits()
    {
        // After Escape the output ends with quit and no panel is ever printed, so the final look
        // printed no screen.
        string output = PlayerRun.Run("AppStart", "wait 2.5", "key Escape", "look");
        Assert.EndsWith("quit\n", output);
        Assert.DoesNotContain("panel", output);
    }
}
