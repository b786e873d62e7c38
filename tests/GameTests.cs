/*
 * Drives a Player through Handle, just as console lines would, and checks texts, visibility, fill
 * amounts and the scripts' static fields. Each test starts from Client, which enters the client
 * scene from the start scene. Game time passes only through Handle: one frame for each command and
 * 60 frames for each second of a wait. Where a result depends on Random, the tests use ranges,
 * follow the branch that was shown or repeat until both branches have been seen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, as in one Unity run, so these tests share one class and run one at a time.
public class GameTests
{
    /// <summary>
    /// A new Player rebuilds every scene object, but static fields set by earlier tests keep their
    /// values.
    /// </summary>
    static Player Client()
    {
        var player = new Player();
        // Handle passes "MENUCLIENT" to LoadScenes and runs one frame, so the client scripts have
        // already had Start when this returns.
        player.Handle("comander.LoadScenes MENUCLIENT");
        MenuClient.levelprogressmin = 0; // Start does not reset the bar
        return player;
    }

    static void Press(Player player, string line, int times)
    {
        // Each press is a full Handle: one method call, one frame of 1/60 s and one Print.
        for (int i = 0; i < times; i++)
            player.Handle(line);
    }

    /// <summary>
    /// The dictionary indexer throws for any name that no script field or page created.
    /// </summary>
    static string Text(Player player, string name) => player.objects[name].GetComponent<Text>().text;
    /// <summary>
    /// This uses activeInHierarchy, so the children of a hidden page also count as hidden.
    /// </summary>
    static bool Shown(Player player, string name) => player.objects[name].activeInHierarchy;
    static MenuClient Menu(Player player) => player.scripts.OfType<MenuClient>().Single();

    // Plays a match of that many clicks and waits for its result window.
    static void Match(Player player, string start, int clicks, float wait)
    {
        // The clicks take game time too: 360 clicks run 360 frames, six seconds, before the wait
        // begins.
        player.Handle(start);
        Press(player, "ScriptClickGa.ClickButton", clicks);
        player.Handle("wait " + wait);
    }

    [Fact]
    public void StartScreen_EntersTheClient_AndIgnoresButtonsItDoesNotHold()
    {
        // The start scene holds only comander, so this line finds no MenuClient, prints that it is
        // missing and changes nothing.
        var player = new Player();
        player.Handle("MenuClient.changenickname");
        Assert.IsType<comander>(Assert.Single(player.scripts));

        player.Handle("comander.LoadScenes MENUCLIENT");

        Assert.Contains(player.scripts, s => s is MenuClient);
        Assert.True(Shown(player, "homebuton"));
    }

    [Fact]
    public void LoadingScreen_StaysFor5Seconds()
    {
        var player = Client();
        // This wait runs 294 frames, and the later 6 frames bring the total to 300, exactly five
        // seconds.
        player.Handle("wait 4.9");
        Assert.True(Shown(player, "LoadingScreen"));
        player.Handle("wait 0.1");
        Assert.False(Shown(player, "LoadingScreen"));
    }

    [Fact]
    public void Header_ShowsCoinsAndLevel_AndAMatchOf109XpLevelsUpKeeping9()
    {
        var player = Client();
        Assert.Equal(new[] { "0", "0", "1", "0 / 100" }, new[] { "rptext", "iptext", "levelminimalist", "levelXPtxt" }.Select(n => Text(player, n)));

        // 360 clicks earn 109 XP: 100 of them take level 1 to 2, and 9 remain of the 200 that
        // level 2 needs, which also sets the bar to 9/200.
        Match(player, "PLAY.StartPlayIA", 360, 17);

        Assert.Equal("100", Text(player, "iptext"));
        Assert.Equal("2", Text(player, "levelminimalist"));
        Assert.Equal("9 / 200", Text(player, "levelXPtxt"));
        Assert.Equal(9 / 200f, player.objects["levelprogress"].GetComponent<Image>().fillAmount);
        Assert.Equal(("46", "1731"), (Text(player, "farmpsecText"), Text(player, "goldpsecText")));
        // Kills, deaths and the rest follow random draws, so most of them are checked as ranges.
        Assert.InRange(calculoKDA.torrepgame, 0, 4);
        Assert.Equal(2, calculoKDA.killpgame);
        Assert.InRange(calculoKDA.deathpgame, 33, 35);
        Assert.InRange(calculoKDA.assistpgame, 5, 6);

        // A 40-click match adds 13 XP, as the PvP test shows, so the result window reads 9 + 13 =
        // 22.
        Match(player, "PLAY.StartPlayIA", 40, 17);
        Assert.Equal("22 / 200", Text(player, "levelxptext"));
    }

    [Fact]
    public void Level_RisesAtTheShownRequirementNotBelow_AndStopsAt30WithMax()
    {
        var player = Client();
        // Each XP value sits just below or at a requirement: 99 and 199 keep the level, while 100
        // and 200 raise it.
        foreach (var (xp, level) in new[] { (99, "1"), (100, "2"), (199, "2"), (200, "3") })
        {
            MenuClient.levelXP = xp;
            // 0.02 s rounds to a single frame, which is enough for one Update to read the new XP.
            player.Handle("wait 0.02");
            Assert.Equal(level, Text(player, "levelminimalist"));
        }

        // Level 29 is set directly, and two single frames with higher XP follow before the level
        // is expected to hold at 30.
        Menu(player).level = 29;
        MenuClient.levelXP = 300;
        player.Handle("wait 0.02");
        MenuClient.levelXP = 400;
        player.Handle("wait 0.02");
        Assert.Equal(30, Menu(player).level);
        Assert.Equal(" MAX", Text(player, "levelXPtxt"));
        Assert.Equal("level: 30", Text(player, "leveltotal"));
    }

    [Fact]
    public void Nickname_ShowsOnEveryLabel_AndClosesTheBox()
    {
        var player = Client();
        // This writes into the Text of the inputField object, the one Value created for that
        // field.
        player.Handle("type inputField Ana");
        player.Handle("MenuClient.changenickname");
        Assert.All(new[] { "nicktexto", "nicktextoPAgePRofile", "nickinresult" }, n => Assert.Equal("Ana", Text(player, n)));
        Assert.False(Shown(player, "nickchangeBG"));
    }

    [Fact]
    public void Icons_OpenClose_AndPickOne()
    {
        var player = Client();
        // The first call opens the icons, the second closes them, and the third opens them again
        // so an icon can be picked.
        player.Handle("AvatarPlayer.funcao1");
        Assert.True(Shown(player, "iconsshow"));
        player.Handle("AvatarPlayer.funcao1");
        Assert.False(Shown(player, "iconsshow"));
        player.Handle("AvatarPlayer.funcao1");

        player.Handle("AvatarPlayer.ChangeImage1");

        Assert.False(Shown(player, "iconsshow"));
        // Sprites are named after the fields Value filled, so these checks compare which sprite
        // field was assigned.
        Assert.Equal("newImage", player.objects["button"].GetComponent<Button>().image.sprite.name);
        Assert.Equal("newImage01", player.objects["button01"].GetComponent<Button>().image.sprite.name);
        Assert.Equal(1, Menu(player).iconset);
    }

    [Fact]
    public void Pages_ShowAndMoveToPlace2()
    {
        var player = Client();
        // Build places homebuton, profile and play at places 0, 1 and 2 on the Canvas.
        var canvas = player.objects["profile"].transform.parent;
        player.Handle("ProfilePage.profilepage");
        Assert.True(Shown(player, "profile"));
        Assert.Same(player.objects["profile"].transform, canvas.GetChild(2));
        player.Handle("HomeBtn.homeBtn0");
        Assert.Same(player.objects["homebuton"].transform, canvas.GetChild(2));
    }

    [Fact]
    public void PlayPage_ShowsTheButtonsOfTheChosenMode()
    {
        var pvp = new[] { "normalGameBtn", "RankedBtn", "StartPlayPVPBtn" };
        var ai = new[] { "normalGamemodoIABtn", "EasyBtn", "MediulBtn", "HardBtn", "StartPlayIABtn" };
        var player = Client();
        player.Handle("PLAY.playpage");
        Assert.True(new[] { "play", "PVPBtn", "normalgameIABtn" }.Concat(pvp).All(n => Shown(player, n)));
        Assert.DoesNotContain(ai, n => Shown(player, n));

        player.Handle("PLAY.normalgameIA");
        Assert.True(ai.All(n => Shown(player, n)));
        Assert.DoesNotContain(pvp, n => Shown(player, n));

        player.Handle("PLAY.PVP");
        Assert.True(pvp.All(n => Shown(player, n)));
        Assert.DoesNotContain(ai, n => Shown(player, n));
    }

    [Fact]
    public void PvpMatch_CountsClicks_RunsThirtySeconds_AndPaysOnce()
    {
        var player = Client();
        player.Handle("PLAY.StartPlayPVP");
        Assert.Equal("Time:30", Text(player, "TimeGamePlayTxt"));
        // 12 presses take 12 frames, a fifth of a second, well inside the 30-second timer.
        Press(player, "ScriptClickGa.ClickButton", 12);
        Assert.Equal("Clicks:12", Text(player, "clickcount"));
        Assert.True(Shown(player, "Bar2") && !Shown(player, "Bar1"));
        Assert.True(player.objects["ClickBar"].GetComponent<Image>().fillAmount > 0.3f);
        Press(player, "ScriptClickGa.ClickButton", 28);

        // 31 s is 1860 frames, which takes the timer to zero; the result window stays hidden until
        // the next two seconds pass.
        player.Handle("wait 31");
        Assert.Equal("Time: 0", Text(player, "TimeGamePlayTxt"));
        Assert.False(Shown(player, "resultWin"));
        player.Handle("wait 2");
        Assert.True(Shown(player, "resultWin") && !Shown(player, "GameWIndows"));
        Assert.NotEqual(Shown(player, "vitoria"), Shown(player, "derrota"));

        player.Handle("wait 5");
        // Coins follow a random outcome, so the expected value depends on which window is shown.
        Assert.Equal(Shown(player, "vitoria") ? "100" : "20", Text(player, "iptext"));
        Assert.Equal(13, MenuClient.levelXP);
        Assert.Equal("13 / 100", Text(player, "levelxptext"));
    }

    [Fact]
    public void MatchUnder200Clicks_VictoryPays100_DefeatPays20_WithTheKdaOfItsBranch()
    {
        bool victory = false, defeat = false;
        // Outcomes are random, so this plays up to 40 fresh matches until a victory and a defeat
        // have both been checked.
        for (int i = 0; i < 40 && !(victory && defeat); i++)
        {
            var player = Client();
            Match(player, "PLAY.StartPlayIA", 40, 17);
            Assert.True(Shown(player, "resultWin"));
            bool won = Shown(player, "vitoria");
            Assert.Equal(won ? "100" : "20", Text(player, "iptext"));
            Assert.Equal(won ? "1 / 35 / 5" : "2 / 35 / 5", Text(player, "KDApartida"));
            victory |= won;
            defeat |= !won;
        }
        Assert.True(victory && defeat);
    }

    // The only test that closes results: it closes three, so the history starts again at its first slot.
    [Fact]
    public void History_FillsTheNextSlotOnlyWhenAResultIsClosed()
    {
        var player = Client();
        Match(player, "PLAY.StartPlayIA", 10, 17);
        // A 10-click match gives KD:1 and Click:10 in the first slot, and the 20-click match below
        // overwrites that same slot.
        Assert.Equal(("KD:1", "Click:10"), (Text(player, "kdbarTEXT"), Text(player, "kdclick1")));
        Match(player, "PLAY.StartPlayIA", 20, 17);
        Assert.Equal(("KD:2", "Click:20"), (Text(player, "kdbarTEXT"), Text(player, "kdclick1")));

        player.Handle("calculoKDA.homeBtnResume");
        Assert.False(Shown(player, "resultWin"));
        Match(player, "PLAY.StartPlayIA", 30, 17);
        Assert.Equal(("KD:2", "KD:3", "Click:30"), (Text(player, "kdbarTEXT"), Text(player, "kdbarkdbarTEXT2"), Text(player, "kdclick2")));

        player.Handle("calculoKDA.homeBtnResume");
        Match(player, "PLAY.StartPlayIA", 40, 17);
        Assert.Equal(("KD:3", "KD:4", "Click:40"), (Text(player, "kdbarkdbarTEXT2"), Text(player, "kdbarkdbarTEXT3"), Text(player, "kdclick3")));
        // The third slot's bar shows a KD of 4 as 4/30 of its length.
        Assert.Equal(4 / 30f, player.objects["kdbar3"].GetComponent<Image>().fillAmount);

        player.Handle("calculoKDA.homeBtnResume");
        Match(player, "PLAY.StartPlayIA", 50, 17);
        Assert.Equal(("KD:5", "KD:4"), (Text(player, "kdbarTEXT"), Text(player, "kdbarkdbarTEXT3")));
    }
}
