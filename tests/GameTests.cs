using System.IO;
using UnityEngine;
using Xunit;

// Each test plays stage0_1 from the example, with the commands that a user types.
public class GameTests
{
    const string weapon = "drag 780 672", enemy = "drag 300 960";
    static readonly string[] win = { weapon, "wait 1", "release", enemy, "wait 2", "release", "drag 540 1248", "wait 2", "release", "drag 780 1536", "wait 2", "release" };

    public GameTests()
    {
        // The game's static fields outlive scene loads: with the last test's scene gone, they go
        // back to their first values.
        Engine.objects.ForEach(o => o.destroyed = true);
        Engine.mouseObject = null;
        Player.Playercount = 2;
        Player.clear = true;
        Battle.isdead = Battle.isattack = Battle.isBattle = false;
        Enemy.enemydead = Enemy.isattack = Enemy.alreadydead = false;
        Enemy1.enemy1dead = Enemy1.isattack = Enemy1.alreadydead1 = false;
        Enemy2.enemy2dead = Enemy2.isattack = Enemy2.alreadydead2 = false;
        Application.hasQuit = false;
        Program.Start(1080, 1920);
    }

    static string Play(params string[] commands)
    {
        string view = null;
        foreach (string command in commands)
        {
            view = Program.Command(command);
        }
        return view;
    }
    static string Hero => GameObject.Find("thePlayer").transform.position.ToString();
    static bool Shows(string name) => GameObject.Find(name) != null;

    [Theory]
    [InlineData(1080, 1920, "(0, 0, 1, 1)")]
    [InlineData(1080, 2400, "(0, 0.1, 1, 0.8)")]
    [InlineData(1440, 1920, "(0.125, 0, 0.75, 1)")]
    public void CameraFitsTheScreen(int width, int height, string rect)
    {
        Program.Start(width, height);
        Assert.Equal(rect, Camera.main.rect.ToString());
    }

    [Fact]
    public void DragMovesTheHeroAndReleasePutsItBack()
    {
        Play("drag 540 960");
        Assert.Equal("(-10.5, -15, 0)", Hero);
        Play("release");
        Assert.Equal("(-10.5, -21.1, 0)", Hero);
    }

    [Fact]
    public void DragAndReleaseAreIgnoredDuringABattle()
    {
        Play(enemy, "drag 540 960", "release");
        Assert.Equal("(-13, -15, 0)", Hero);
    }

    [Fact]
    public void WeaponAddsItsCountGoesAndStartsNoBattle()
    {
        Play(weapon);
        Assert.Equal(5, Player.Playercount);
        Assert.False(Battle.isattack);
        Play("wait 0.4");
        Assert.True(Shows("theweapon"));
        Play("wait 0.2", "drag 540 960");
        Assert.False(Shows("theweapon"));
        Assert.Equal("(-10.5, -15, 0)", Hero);
    }

    [Theory]
    [InlineData(enemy, "theEnemy", "Canvas/Enemycount")]
    [InlineData("drag 540 1248", "theEnemy1", "Canvas/Enemy1count")]
    [InlineData("drag 780 1536", "theEnemy2", "Canvas/Enemy2count")]
    public void LargerCountBeatsTheEnemyAndTakesItsCountOnce(string drag, string name, string label)
    {
        Play(weapon, "wait 1", "release", drag, "wait 0.9");
        Assert.True(Shows(name) && Shows(label));
        Play("wait 0.2");
        Assert.False(Shows(name) || Shows(label));
        Assert.Equal(7, Player.Playercount);
        Play("release", "wait 2");
        Assert.Equal(7, Player.Playercount);
    }

    [Fact]
    public void FightShowsAttackSoundAndDeath()
    {
        string view = Play(enemy);
        Assert.Contains("thePlayer at (-13, -15, 0) animator: isattack sounds played: 1", view);
        Assert.Contains("theEnemy at (-13, -15, 0) animator: attack", view);
        var animator = GameObject.Find("thePlayer").GetComponent<Animator>();
        bool dead = false;
        for (int frame = 0; frame < 100; frame++)
        {
            Engine.Frame();
            dead |= animator.bools["isdead"];
        }
        Assert.False(animator.bools["isattack"]);
        Assert.True(dead);
        // The spear sound played once in the whole attack, and not again on its later frames.
        Assert.Equal(0, GameObject.Find("thePlayer").GetComponent<AudioSource>().plays);
    }

    [Fact]
    public void TieKillsTheHeroOnceAndLeavesTheEnemy()
    {
        Play(enemy, "wait 1.4");
        Assert.False(Shows("deathscreen(Clone)"));
        Play("wait 0.2", "wait 2");
        Assert.Single(Engine.objects, o => o.name == "deathscreen(Clone)");
        Assert.True(Shows("theEnemy"));
        Assert.Equal(2, Player.Playercount);
    }

    [Fact]
    public void LabelsShowTheCountsAboveTheirOwners()
    {
        string view = Play(weapon, "wait 0.1");
        Assert.Contains("Playercount at (780, 864, 10) text \"5\"", view);
        Assert.Contains("Enemycount at (300, 1008, 10) text \"2\"", view);
        Assert.Contains("Enemy1count at (540, 1296, 10) text \"2\"", view);
        Assert.Contains("Enemy2count at (780, 1584, 10) text \"2\"", view);
    }

    [Theory]
    [InlineData(11, true)]
    [InlineData(10, false)]
    public void ClearScreenNeedsTotalCountExactly(int totalCount, bool clears)
    {
        GameObject.Find("GameManager").GetComponent<GameManagerLogic>().totalCount = totalCount;
        Play(win);
        Assert.Equal(clears, Shows("clearscreen"));
    }

    [Fact]
    public void RestartBringsTheHeroBackAndTheDeathScreenStaysGone()
    {
        Play(enemy, "release", "wait 1.6", "click restart");
        Assert.Equal("(-10.5, -21.1, 0)", Hero);
        Play("wait 2");
        Assert.False(Shows("deathscreen(Clone)"));
    }

    [Fact]
    public void NextLoadsTheNextStageThatCanBeWonToo()
    {
        Play(win);
        Play("click next");
        Assert.Equal("stage0_2", Engine.scene);
        Assert.Equal(2, Player.Playercount);
        Assert.True(Shows("theEnemy") && Shows("theEnemy1") && Shows("theEnemy2"));
        Play(win);
        Assert.Equal(11, Player.Playercount);
        Assert.True(Shows("clearscreen"));
    }

    [Fact]
    public void MainmenuLoadsTheMainMenu()
    {
        Play(enemy, "wait 1.6", "click mainmenu");
        Assert.Equal("mainmenu", Engine.scene);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        System.Console.SetIn(new StringReader("drag 300 960\nwait 1.6\nclick quit\ndrag 540 960\n"));
        System.Console.SetOut(TextWriter.Null);
        Program.Main(new string[0]);
        Assert.True(Application.hasQuit);
        Assert.Equal("(-13, -15, 0)", Hero);
    }
}
