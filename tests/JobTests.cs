/*
 * Drives each game scene through Play's helpers and checks one player-facing behaviour per test:
 * scene timing, menus, the three guns, pausing, winning and losing, enemy waves, soldiers, the
 * tower, crates, planes and projectiles. Every test starts with Load, which clears held input and
 * runs the scene's first frames. It then advances time with Engine.Run or Engine.Step and asserts
 * on static counters such as GameScript.HealthCount, or on objects found by tag or name. The
 * scripts share state through statics, so several tests set statics such as EnemyWaveCount or
 * Levels directly to isolate one case.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test for each job of shared/GAME.md.</summary>
public class JobTests
{
    [Fact]
    public void J1_SplashLoadsTheMainMenuAfterTenSeconds()
    {
        Load("Logo");
        // Running 9.9 s and then 0.2 s brackets the switch: the scene is still Logo just short of
        // ten seconds and is MainMenu just past it.
        Engine.Run(9.9f);
        Assert.Equal("Logo", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void J2_MainMenuStartsTheLevelSelectAfterItsAnimation()
    {
        // setUp zeroes time scale and volume between Load's two frames, so the next assertion
        // shows the menu scene setting both back to 1.
        Load("MainMenu", () => (Time.timeScale, AudioListener.volume) = (0, 0));
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Click("Start");
        Assert.Equal(1, Find<MainMenuScript>().MenuAnimator.GetInteger("menu"));
        // 2.9 s and then 0.2 s bracket the wait: Levels loads between 2.9 and 3.1 s after the
        // click, once the menu animation has run.
        Engine.Run(2.9f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Levels", Application.loadedLevelName);
    }

    [Fact]
    public void J3_LevelSelectLoadsAnOpenLevelAndGoesBack()
    {
        // With progress 1, buttons exist for Level1 and Level2 only, so Level3 is missing and
        // Level2 can be clicked.
        Load("Levels", () => SelectLevelsScript.Levels = 1);
        Assert.Null(GameObject.Find("Level3"));
        Click("Level2");
        Assert.Equal(1, Find<SelectLevelsScript>().SelectAnimator.GetInteger("select"));
        Engine.Run(2.1f);
        Assert.Equal("Level2", Application.loadedLevelName);

        // Each reload gives back and Escape their own fresh level select, since both leave the
        // scene.
        Load("Levels");
        Click("back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Load("Levels");
        PressEscape();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void J4_MainGunAimsFiresAndKeepsTheHud()
    {
        Load("Level1");
        Assert.Equal((100f, 0, 100, 20), (GameScript.HealthCount, GameScript.MoneyCount, SGunScript.SGunBullet, RocketGunScript.rocketBullet));
        GameScript game = Find<GameScript>();
        // With both ammo counters at zero only the main gun can fire, so one second of holding
        // leaves 4 to 5 bullets and no rocket.
        SGunScript.SGunBullet = 0;
        RocketGunScript.rocketBullet = 0;
        Fire(5, 8, 1);
        // The first shot of a burst leaves along the barrel's last angle, into the friendly soldier.
        Assert.InRange(Count("Bullet"), 4, 5);
        Assert.Equal((0, 0, 0), (Count("Rocket"), SGunScript.SGunBullet, RocketGunScript.rocketBullet));
        // Fire maps world (5, 8) to pixel ((5+15)*50, (8+9)*50) = (1000, 850); the barrel turns
        // toward it and ends between 31 and 34 degrees.
        Assert.InRange(game.TowerGun.transform.localEulerAngles.z, 31, 34);
        Assert.All(GameObject.FindGameObjectsWithTag("Bullet"), b => Assert.True(b.transform.position.y > 0));
        // A tenth of a second aiming at (-11, 8), pixel (200, 850), brings the barrel to 80
        // degrees to one decimal place.
        Fire(-11, 8, 0.1f);
        Assert.Equal(80, game.TowerGun.transform.localEulerAngles.z, 1);
        Engine.Run(2);
        // LerpAngle(0, a, 1) maps the Euler angle into -180..180, so a barrel resting at 359.8
        // compares as -0.2 and passes.
        Assert.InRange(Mathf.LerpAngle(0, game.TowerGun.transform.localEulerAngles.z, 1), -0.5f, 0.5f);

        // One frame after money changes, the HUD text follows; at full health the bar is full and
        // every rank star is hidden.
        GameScript.MoneyCount = 30;
        Engine.Step();
        Assert.Equal("30", game.MoneyCountText.text);
        Assert.Equal(1, game.HealthBar.fillAmount);
        Assert.All(game.Ranks, star => Assert.False(star.gameObject.activeSelf));

        // A raised shake flag reaches the camera animator on the next frame and is set back to 0
        // within 0.1 s.
        GameScript.CameraAnimationint = 1;
        Engine.Step();
        Assert.Equal(1, game.CameraAnimator.GetInteger("Shake"));
        Engine.Run(0.1f);
        Assert.Equal(0, GameScript.CameraAnimationint);

        // After about twelve more seconds of play a HelpBox crate is in the scene.
        Engine.Run(12);
        Assert.NotNull(GameObject.Find("HelpBox"));
    }

    [Fact]
    public void J5_MachineGunSpendsItsBulletsAndIsCapped()
    {
        Load("Level1");
        // One second of firing from a fresh Level1 takes the machine gun from 100 to 95; its text
        // catches up on the following frame.
        Fire(5, 8, 1);
        Engine.Step();
        Assert.Equal(95, SGunScript.SGunBullet);
        Assert.Equal("95", Find<SGunScript>().bulletCounttext.text);
        // Any count above the cap is cut to 400 within one frame.
        SGunScript.SGunBullet = 500;
        Engine.Step();
        Assert.Equal(400, SGunScript.SGunBullet);
    }

    [Fact]
    public void J6_RocketGunFiresOneRocketASecond()
    {
        Load("Level1");
        // Holding for 2.1 s yields three rockets, so the counter falls from 20 to 17.
        Fire(5, 8, 2.1f);
        Assert.Equal(17, RocketGunScript.rocketBullet);
        Assert.Equal(3, Count("Rocket"));
    }

    [Fact]
    public void J7_EscapePausesAndThePauseMenuResumesOrQuits()
    {
        Load("Level1");
        // Escape pauses at once, and input is then ignored: a second of firing spends no
        // ammunition and spawns no bullet.
        PressEscape();
        Assert.Equal((true, 0f, 0f), (UIScript.Paused, Time.timeScale, AudioListener.volume));
        Fire(5, 8, 1);
        Assert.Equal((100, 0), (SGunScript.SGunBullet, Count("Bullet")));
        Click("Resume");
        Assert.Equal((false, 1f, 1f), (UIScript.Paused, Time.timeScale, AudioListener.volume));
        Assert.Null(GameObject.Find("PauseMenu"));

        // Quitting from the pause menu must restore time scale and volume as well as load Levels,
        // or the level select would start frozen and silent.
        PressEscape();
        Click("QuitGame");
        Engine.Step();
        Assert.Equal(("Levels", 1f, 1f), (Application.loadedLevelName, Time.timeScale, AudioListener.volume));
    }

    [Fact]
    public void J8_WinningOpensTheNextLevelAndLosingRestarts()
    {
        Load("Level1");
        // Zeroing the enemy count wins Level1 on the next frame: the ui animator goes to 2 and
        // progress rises from 0 to 1.
        SelectLevelsScript.Levels = 0;
        EnemiesScript.EneimsAll = 0;
        Engine.Step();
        Assert.Equal((2, 1), (Find<UIScript>().UIAnimator.GetInteger("ui"), SelectLevelsScript.Levels));
        // Levels loads between 4.9 and 5.1 s after the win.
        Engine.Run(4.9f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Levels", Application.loadedLevelName);

        Load("Level2");
        // Losing sets the ui animator to 1; within 5.1 s the same level reloads with health back
        // at 100.
        GameScript.HealthCount = 0;
        Engine.Step();
        Assert.Equal(1, Find<UIScript>().UIAnimator.GetInteger("ui"));
        Engine.Run(5.1f);
        Assert.Equal(("Level2", 100f), (Application.loadedLevelName, GameScript.HealthCount));
    }

    [Fact]
    public void J9_EnemiesComeInWaves()
    {
        Load("Level3");
        // Level3 announces 200 enemies at the start.
        Assert.Equal("200", Find<Turns>().EnemyCountText.text);
        // The first Ak47 appears between 7.9 and 8.1 s.
        Engine.Run(7.9f);
        Assert.Equal(0, Count("Ak47"));
        Engine.Run(0.2f);
        Assert.Equal(1, Count("Ak47"));
        Engine.Run(22);
        Assert.Equal(1, Count("RocketH"));
        // Health is refilled so the tower is still standing for the next wave, because spawning
        // stops once the tower is down.
        GameScript.HealthCount = 100;
        Engine.Run(10);
        Assert.Equal(1, Count("F22Enemy"));
        // By about 40 s one F22Enemy is out, alongside between 1 and 11 ground troops of the four
        // kinds.
        Assert.InRange(new[] { "Ak47", "TankGun", "RocketSolder", "tankRocket" }.Sum(Count), 1, 11);
    }

    [Fact]
    public void J10_SoldiersAdvanceFireAndDie()
    {
        Load("Level1");
        EnemiesScript.EnemyWaveCount = 1000; // no other enemies
        // y -3.7 is the ground line that every spawned ground unit uses in these tests.
        GameObject soldier = Spawn(Enemy(0), 5, -3.7f);
        Engine.Run(6);
        // After six seconds the soldier is within 7 to 10 units of the tower gun.
        Assert.InRange(Vector3.Distance(soldier.transform.position, GameObject.FindWithTag("TowerGun").transform.position), 7, 10);
        float health = GameScript.HealthCount;
        Engine.Run(10);
        // Bursts of nine bullets, 0.3 each, with a 3 s rest between them.
        Assert.InRange(health - GameScript.HealthCount, 5, 6.5f);
        // One player bullet costs the enemy soldier 8 health, from 100 to 92, matching kind 0 in
        // RuleTests.
        Hit(soldier, PlayerBullet);
        Assert.Equal(92, soldier.GetComponent<EnemyAk47Solder>().Health);
        // Damage dirt kills it; one frame later it is inactive, money rises by 10 and the enemy
        // total drops from 100 to 99.
        Hit(soldier, DamageDirt);
        Engine.Step();
        Assert.False(soldier.activeInHierarchy);
        Assert.Equal((10, 99), (GameScript.MoneyCount, EnemiesScript.EneimsAll));

        // A tank killed the same way raises the camera shake flag.
        GameObject tank = Spawn(Enemy(1), 5, -3.7f);
        Engine.Step();
        Hit(tank, DamageDirt);
        Engine.Step();
        Assert.Equal(1, GameScript.CameraAnimationint);
    }

    [Fact]
    public void J11_RocketTroopsFireARocketEveryTwoSeconds()
    {
        Load("Level1");
        EnemiesScript.EnemyWaveCount = 1000; // no other enemies
        // Enemy kind 2 is placed 6 units out; the first 5 s let it reach its firing place before
        // health is measured.
        GameObject troop = Spawn(Enemy(2), 6, -3.7f);
        Engine.Run(5);
        float health = GameScript.HealthCount;
        Engine.Run(20);
        // Twenty seconds at one rocket every two seconds gives ten rockets, and the range allows
        // roughly two health each.
        Assert.InRange(health - GameScript.HealthCount, 17.9f, 20.1f);
        Hit(troop, DamageDirt);
        Engine.Step();
        Assert.Equal((10, 99), (GameScript.MoneyCount, EnemiesScript.EneimsAll));
    }

    [Fact]
    public void J12_FriendlySoldierAdvancesFiresAndDies()
    {
        Load("Level1");
        EnemiesScript.EnemyWaveCount = 1000; // no enemies
        GameObject soldier = GameObject.Find("Soldier");
        // A player rocket and then a player bullet leave the friendly soldier at 45.
        Hit(soldier, PlayerRocket);
        Hit(soldier, PlayerBullet);
        Assert.Equal(45, soldier.GetComponent<PlayerAk47Solder>().Health);
        bool fired = false;
        // The loop covers 13 s at 60 frames and checks every frame, since any single bullet may
        // have expired by the end.
        for (int frame = 0; frame < 13 * 60; frame++)
        {
            Engine.Step();
            fired |= Count("Bullet") > 0;
        }
        Assert.True(fired);
        // The soldier stops between 7 and 12 units short of the enemy tower.
        Assert.InRange(GameObject.FindWithTag("EnemyTower").transform.position.x - soldier.transform.position.x, 7, 12);
        Hit(soldier, DamageDirt);
        Engine.Step();
        Assert.False(soldier.activeInHierarchy);
        Assert.Equal(10, GameScript.MoneyCount);
    }

    [Fact]
    public void J13_TowerTakesHitsAndFalls()
    {
        Load("Level1");
        TowerGunScript tower = Find<TowerGunScript>();
        // An enemy soldier's bullet costs 0.3, from 100 to 99.7, and raises the alert.
        Hit(tower.gameObject, Enemy(0).GetComponent<EnemyAk47Solder>().Bullet);
        Assert.Equal(99.7f, GameScript.HealthCount, 3);
        Assert.Equal(1, tower.AlertAnimator.GetInteger("Alert"));
        // A rocket and a bomb together cost 27 more, to 72.7, and the bomb or rocket shakes the
        // camera.
        Hit(tower.gameObject, Enemy(2).GetComponent<EnemyRocketSolder>().Bullet);
        Hit(tower.gameObject, Enemy(5).GetComponent<F22Script>().Bomb);
        Assert.Equal(72.7f, GameScript.HealthCount, 3);
        Assert.Equal(1, GameScript.CameraAnimationint);
        // The alert clears within 5.1 s of the last hit.
        Engine.Run(5.1f);
        Assert.Equal(0, tower.AlertAnimator.GetInteger("Alert"));

        // At 60 health the tower swaps to its damaged sprite and shows its damage effect; at 0,
        // EGG1 is hidden and the dead effect is shown.
        GameScript.HealthCount = 60;
        Engine.Step();
        Assert.Equal((tower.DamgedTower, true), (tower.GetComponent<SpriteRenderer>().sprite, tower.DamageEffect.activeSelf));
        GameScript.HealthCount = 0;
        Engine.Step();
        Assert.Equal((false, true), (tower.EGG1.activeSelf, tower.DeadEffect.activeSelf));

        // The flag is one-shot: one frame spawns a single F22 and clears it.
        TowerGunScript.F22Bool = true;
        Engine.Step();
        Assert.Equal((1, false), (Count("F22"), TowerGunScript.F22Bool));
    }

    [Fact]
    public void J14_SupplyCrateFallsAndOpensOnThreeBullets()
    {
        Load("Level1", () => Random.InitState(3)); // a seed that draws a health crate
        GameScript.HealthCount = 50;
        // A crate dropped at y 5 is near y 3 after one second.
        GameObject crate = Spawn(Find<GameScript>().helpBox, 0, 5);
        Engine.Run(1);
        Assert.Equal(3, crate.transform.position.y, 1);
        // Two bullets leave it closed; the third opens it, and the health reward takes health from
        // 50 to 90.
        Hit(crate, PlayerBullet);
        Hit(crate, PlayerBullet);
        Assert.True(crate.activeInHierarchy);
        Hit(crate, PlayerBullet);
        Engine.Step();
        Assert.Equal((false, 90f), (crate.activeInHierarchy, GameScript.HealthCount));

        var before = (GameScript.HealthCount, SGunScript.SGunBullet, RocketGunScript.rocketBullet, Count("F22"));
        // A crate spawned at y -2 is gone within a second and changes no counter.
        GameObject landing = Spawn(Find<GameScript>().helpBox, 0, -2);
        Engine.Run(1);
        Assert.False(landing.activeInHierarchy);
        Assert.Equal(before, (GameScript.HealthCount, SGunScript.SGunBullet, RocketGunScript.rocketBullet, Count("F22")));
    }

    [Fact]
    public void J15_PlanesDropBombsThatClearTheGround()
    {
        Load("Level1");
        // A bomb dropped on a grounded soldier kills it within half a second and leaves a single
        // Damage object.
        GameObject soldier = Spawn(Enemy(0), 0, -3.7f);
        Spawn(Find<TowerGunScript>().F22.GetComponent<F22Script>().Bomb, 0, -2.5f);
        Engine.Run(0.5f);
        Assert.False(soldier.activeInHierarchy);
        Assert.Equal(1, Count("Damage"));

        TowerGunScript.F22Bool = true;
        // The called plane drops its first bomb by 2.4 s and its second by 2.85 s.
        Engine.Run(2.4f);
        Assert.Equal(1, Count("bomb"));
        Engine.Run(0.45f);
        Assert.Equal(2, Count("bomb"));
        GameObject bomb = GameObject.FindWithTag("bomb");
        float height = bomb.transform.position.y;
        Engine.Run(0.1f);
        // The bomb falls 0.7 units in 0.1 s, a speed of 7 units per second.
        Assert.Equal(height - 0.7f, bomb.transform.position.y, 2);
        // The plane has left by about 10.25 s after the call.
        Engine.Run(7.3f);
        Assert.Equal(0, Count("F22"));

        // An enemy plane spawned at x 25 drops one enemy bomb and is past x -10 within 3.2 s.
        GameObject enemyPlane = Spawn(Enemy(5), 25, 2.81f);
        Engine.Run(3.2f);
        Assert.Equal(1, Count("enemybomb"));
        Assert.True(enemyPlane.transform.position.x < -10);
    }

    [Fact]
    public void J16_ProjectilesFlyAndExpireAndTheGroundStopsThem()
    {
        Load("Level1");
        // Each projectile starts at x 0 at its own height, so after one second its x equals its
        // speed per second: 35, 30, -60 and -30.
        GameObject bullet = Spawn(PlayerBullet, 0, 5), rocket = Spawn(PlayerRocket, 0, 6);
        GameObject enemyBullet = Spawn(Enemy(0).GetComponent<EnemyAk47Solder>().Bullet, 0, 7);
        GameObject enemyRocket = Spawn(Enemy(2).GetComponent<EnemyRocketSolder>().Bullet, 0, 8);
        GameObject casing = Spawn(Find<GameScript>().EmptyBullet, 0, 9);
        Engine.Run(1);
        Assert.Equal(35, bullet.transform.position.x, 0);
        Assert.Equal(30, rocket.transform.position.x, 0);
        Assert.Equal(-60, enemyBullet.transform.position.x, 0);
        Assert.Equal(-30, enemyRocket.transform.position.x, 0);
        Assert.InRange(casing.GetComponent<Rigidbody2D>().velocity.y, 4, 5);
        // At 2.1 s the bullets and casing have expired but the player rocket has not; by 3.1 s
        // both rockets are gone.
        Engine.Run(1.1f);
        Assert.Equal((false, true, false, false), (bullet.activeInHierarchy, rocket.activeInHierarchy, enemyBullet.activeInHierarchy, casing.activeInHierarchy));
        Engine.Run(1);
        Assert.False(rocket.activeInHierarchy || enemyRocket.activeInHierarchy);

        // The coins rise to about y 2, and the bullet spawned at y -4.5 is stopped by the ground.
        GameObject coins = Spawn(Enemy(0).GetComponent<EnemyAk47Solder>().AddCions, 0, 0);
        GameObject grounded = Spawn(PlayerBullet, 0, -4.5f);
        Engine.Run(1);
        Assert.Equal(2, coins.transform.position.y, 1);
        Assert.False(grounded.activeInHierarchy);
        // Three Effect objects lie below y -4 after the ground hit.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Effect" && g.transform.position.y < -4));
        // The coins expire by about 10.1 s after they appear.
        Engine.Run(9.1f);
        Assert.False(coins.activeInHierarchy);
    }
}
