/*
 * Checks the rules the job tests rest on, one rule per theory with a row for each branch: damage
 * by enemy kind, crate rewards by random seed, health bar colour bands, the conditions under which
 * the guns fire, which level buttons show, progress after a win, when spawning stops, and how the
 * main menu quits. Each row loads a fresh scene and sets statics directly before stepping frames.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Each kind starts at 100 and loses the row's bullet and rocket damage; for example, kind 1
    /// ends at 100 - 6 - 35 = 59.
    /// </summary>
    [Theory]
    [InlineData(0, 8, 50)]
    [InlineData(1, 6, 35)]
    [InlineData(2, 15, 50)]
    [InlineData(3, 10, 25)]
    [InlineData(4, 6, 25)]
    public void EachEnemyKindTakesItsOwnDamage(int kind, float bullet, float rocket)
    {
        Load("Level1");
        GameObject enemy = Spawn(Enemy(kind), 0, -3.7f);
        // One frame lets the spawned enemy start before it is hit.
        Engine.Step();
        Hit(enemy, PlayerBullet);
        Hit(enemy, PlayerRocket);
        // Kinds 0 and 1 carry EnemyAk47Solder, and the other kinds carry EnemyRocketSolder.
        float health = kind < 2 ? enemy.GetComponent<EnemyAk47Solder>().Health : enemy.GetComponent<EnemyRocketSolder>().Health;
        Assert.Equal(100 - bullet - rocket, health);
    }

    [Theory]
    [InlineData(2, 50, 200, 20, 0)]
    [InlineData(0, 50, 100, 30, 0)]
    [InlineData(6, 50, 100, 20, 1)]
    public void EachCrateGivesItsReward(int seed, float health, int bullets, int rockets, int planes)
    {
        // Seeds that draw an ammunition, a rocket and an air-support crate.
        Load("Level1", () => Random.InitState(seed));
        GameScript.HealthCount = 50;
        GameObject crate = Spawn(Find<GameScript>().helpBox, 0, 5);
        // A single rocket opens a crate, where J14 needs three bullets; the two extra frames let
        // the reward apply.
        Hit(crate, PlayerRocket);
        Engine.Step();
        Engine.Step();
        Assert.Equal((health, bullets, rockets, planes), (GameScript.HealthCount, SGunScript.SGunBullet, RocketGunScript.rocketBullet, Count("F22")));
    }

    /// <summary>
    /// Rows at 80, 50 and 20 health fall in three different bands; blue is 18 and alpha is 180 in
    /// every band, and the fill is health/100, so 50 gives 0.5.
    /// </summary>
    [Theory]
    [InlineData(80, 85, 225)]
    [InlineData(50, 225, 185)]
    [InlineData(20, 225, 18)]
    public void TheHealthBarColourFollowsTheHealthBands(float health, byte red, byte green)
    {
        Load("Level1");
        GameScript.HealthCount = health;
        Engine.Step();
        GameScript game = Find<GameScript>();
        Assert.Equal(new Color32(red, green, 18, 180), game.HealthBar.color);
        Assert.Equal(health / 100, game.HealthBar.fillAmount);
    }

    /// <summary>
    /// Each row breaks one condition: the cursor at x -12.5 or 16.5, a paused game, or health 0; no
    /// shot leaves and both counters stay full.
    /// </summary>
    [Theory]
    [InlineData(-12.5f, false, 100)]
    [InlineData(16.5f, false, 100)]
    [InlineData(5, true, 100)]
    [InlineData(5, false, 0)]
    public void TheGunsFireOnlyInTheBandUnpausedAndAlive(float x, bool paused, float health)
    {
        Load("Level1");
        if (paused) PressEscape();
        GameScript.HealthCount = health;
        Engine.Step();
        Fire(x, 0, 1);
        Assert.Equal((0, 0, 100, 20), (Count("Bullet"), Count("Rocket"), SGunScript.SGunBullet, RocketGunScript.rocketBullet));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    [InlineData(3)]
    public void OnlyOpenLevelsHaveAButton(int progress)
    {
        // Progress p shows buttons Level1 through Level(p+1); progress 2, for example, shows three
        // and hides Level4.
        Load("Levels", () => SelectLevelsScript.Levels = progress);
        for (int level = 1; level <= 4; level++)
            Assert.Equal(level <= progress + 1, GameObject.Find("Level" + level) != null);
    }

    /// <summary>
    /// A win sets progress to the won level's number when that is higher; Level1 from 3 keeps 3,
    /// and Level4 from 0 stays 0.
    /// </summary>
    [Theory]
    [InlineData("Level2", 0, 2)]
    [InlineData("Level3", 0, 3)]
    [InlineData("Level4", 0, 0)]
    [InlineData("Level1", 3, 3)]
    public void WinningALevelSetsItsProgress(string level, int before, int progress)
    {
        Load(level);
        SelectLevelsScript.Levels = before;
        EnemiesScript.EneimsAll = 0;
        Engine.Step();
        Assert.Equal(progress, SelectLevelsScript.Levels);
    }

    /// <summary>
    /// EnemyWaveCount 100 counts as all spawned in Level1, and health 0 is set just before the
    /// first spawn near 8 s; either way no Ak47 appears.
    /// </summary>
    [Theory]
    [InlineData(true, 100)]
    [InlineData(false, 0)]
    public void NoEnemyComesOnceAllAreSpawnedOrTheTowerIsDown(bool allSpawned, float health)
    {
        Load("Level1");
        if (allSpawned) EnemiesScript.EnemyWaveCount = 100;
        Engine.Run(7.9f);
        GameScript.HealthCount = health;
        Engine.Run(0.2f);
        Assert.Equal(0, Count("Ak47"));
    }

    [Theory]
    [InlineData("Quit")]
    [InlineData(null)]
    public void TheMainMenuQuitsOnItsButtonOrEscape(string button)
    {
        Load("MainMenu");
        // A null row presses Escape instead of clicking a button.
        if (button == null) PressEscape();
        else Click(button);
        Assert.True(Application.quitting);
    }
}
