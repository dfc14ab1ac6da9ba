// The scenes that the scripts load by name, built in code as the engine's scene files would build
// them. Art, sound and effects are blank placeholder objects.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A UI button; the host's click command presses the active one of that name.</summary>
public class Button : MonoBehaviour
{
    public Action onClick;
}

public static class Scenes
{
    /// <summary>The height at which the tower and the soldiers stand; the ground's top is below it.</summary>
    const float Ground = -3.7f;

    static GameObject prefabs, effect, coins;

    public static void Register()
    {
        Application.scenes["Logo"] = () => Obj("Logo").AddComponent<Logo>();
        Application.scenes["MainMenu"] = MainMenu;
        Application.scenes["Levels"] = Levels;
        for (int i = 1; i <= 4; i++) Application.scenes["Level" + i] = Level;
    }

    static void MainMenu()
    {
        MainMenuScript menu = Fill(Obj("Menu").AddComponent<MainMenuScript>());
        Button("Start", menu.transform, menu.StartGameButten);
        Button("Quit", menu.transform, menu.QuitGame);
    }

    static void Levels()
    {
        SelectLevelsScript select = Fill(Obj("Select").AddComponent<SelectLevelsScript>());
        Transform t = select.transform;
        Button("Level1", t, select.Level1);
        select.Level2Open = Button("Level2", t, select.Level2).AddComponent<Image>();
        select.Level3Open = Button("Level3", t, select.Level3).AddComponent<Image>();
        select.Level4Open = Button("Level4", t, select.Level4).AddComponent<Image>();
        Fill(select);
        // Closed until the script's first Update shows what SelectLevelsScript.Levels opens.
        foreach (Image open in new[] { select.Level2Open, select.Level3Open, select.Level4Open }) open.gameObject.SetActive(false);
        Button("back", t, select.back);
    }

    /// <summary>Level1 to Level4: the scripts read the level's own numbers from its name.</summary>
    static void Level()
    {
        prefabs = Obj("Prefabs");
        prefabs.SetActive(false);
        effect = Prefab("Effect", "Untagged", 0, 0, typeof(ParticalsAutoDestroy));
        coins = Prefab("Coins", "Untagged", 0, 0, typeof(ParticalsAutoDestroy));
        CFX_Demo_Translate rise = coins.AddComponent<CFX_Demo_Translate>();
        rise.axis = new Vector3(0, 1, 0);
        rise.speed = 2;

        GameObject camera = Obj("Camera", null, 0, 0, "MainCamera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 9;
        camera.AddComponent<Animator>();

        EarthScript earth = Fill(Box(Obj("Earth", null, 0, -5, "Earth"), 200, 2).AddComponent<EarthScript>());
        earth.DamageDirt = Prefab("DamageDirt", "Damage", 3, 3, typeof(ParticalsAutoDestroy));

        GameObject bullet = Prefab("Bullet", "Bullet", 0.5f, 0.2f, typeof(BulletScript));
        GameObject casing = Prefab("EmptyBullet", "Untagged", 0, 0, typeof(EmptyBulletScript), typeof(Rigidbody2D));

        GameObject towerObject = Box(Obj("Tower", null, -13, -2.5f, "TowerGun"), 6, 6);
        towerObject.AddComponent<SpriteRenderer>();
        TowerGunScript tower = towerObject.AddComponent<TowerGunScript>();
        tower.F22 = Plane("F22", Quaternion.identity, Prefab("Bomb", "bomb", 0.5f, 0.5f, typeof(bombScript)));
        tower.F22Pos = Obj("F22Pos", null, -35, 6);
        Fill(tower, "EGG1", "EGG2", "EGG3", "DamageEffect", "DeadEffect");
        tower.DamageEffect.SetActive(false);
        tower.DeadEffect.SetActive(false);

        // The guns start before GameScript, whose Start then gives them their first ammunition.
        Gun<SGunScript>("MachineGun", -0.7f, bullet, casing);
        Gun<RocketGunScript>("RocketGun", 0.7f, Prefab("Rocket", "Rocket", 0.8f, 0.3f, typeof(Rocket)), casing);
        GameScript game = Gun<GameScript>("MainGun", 0, bullet, casing);
        game.MainCAmera = camera;
        game.CameraAnimator = camera.GetComponent<Animator>();
        game.Ranks = new[] { Image("Rank1"), Image("Rank2"), Image("Rank3") };
        GameObject crate = Prefab("HelpBox", "Untagged", 1.5f, 1.5f);
        HelpScript help = crate.AddComponent<HelpScript>();
        help.Boxs = Enumerable.Range(0, 5).Select(i => Obj("Box" + i, crate.transform)).ToArray();
        game.helpBox = Fill(help).gameObject;

        UIScript ui = Obj("UI").AddComponent<UIScript>();
        ui.Cameras = camera.GetComponent<Camera>();
        ui.PauseMenu = Image("PauseMenu");
        Button("Resume", ui.PauseMenu.transform, ui.Resume);
        Button("QuitGame", ui.PauseMenu.transform, ui.QuitGame);
        Fill(ui);
        Fill(Obj("Turns").AddComponent<Turns>());

        // The friendly soldier starts before EnemiesScript, whose Start resets the counters it adds to.
        Obj("EnemyTower", null, 16, Ground, "EnemyTower");
        Soldier<PlayerAk47Solder>(Obj("Soldier", null, -9, Ground), 1, 1.5f, bullet, casing);

        GameObject enemyBullet = Prefab("EnemyBullet", "EnemyBullet", 0.5f, 0.2f, typeof(EnemyBulletScript));
        GameObject enemyRocket = Prefab("EnemyRocket", "EnemyRocket", 0.8f, 0.3f, typeof(EnemyRocket));
        GameObject enemyBomb = Prefab("EnemyBomb", "enemybomb", 0.5f, 0.5f, typeof(bombScript), typeof(ParticalsAutoDestroy));
        EnemiesScript enemies = Obj("Enemies", null, 22, Ground).AddComponent<EnemiesScript>();
        enemies.AllEnemies = new[]
        {
            Enemy<EnemyAk47Solder>("Ak47", 1.5f, enemyBullet, casing),
            Enemy<EnemyAk47Solder>("TankGun", 3, enemyBullet, casing),
            Enemy<EnemyRocketSolder>("RocketSolder", 1.5f, enemyRocket, casing),
            Enemy<EnemyRocketSolder>("tankRocket", 3, enemyRocket, casing),
            Enemy<EnemyRocketSolder>("RocketH", 3, enemyRocket, casing),
            Plane("F22Enemy", Quaternion.AngleAxis(180, new Vector3(0, 1, 0)), enemyBomb),
        };
    }

    /// <summary>A gun on the tower, turning its own barrel with a muzzle at the tip.</summary>
    static T Gun<T>(string name, float height, GameObject shot, GameObject casing) where T : MonoBehaviour
    {
        T gun = Obj(name, GameObject.FindWithTag("TowerGun").transform, 1.5f, height).AddComponent<T>();
        Transform barrel = Obj("Barrel", gun.transform).transform;
        Set(gun, "TowerGun", barrel.gameObject);
        Set(gun, "FirePos", Obj("FirePos", barrel, 1.5f, 0));
        Set(gun, "FireEffectsSmokePos", Obj("FireEffectsSmokePos", barrel, 1.5f, 0));
        Set(gun, "EmbtyBulletsPos", Obj("EmbtyBulletsPos", barrel, 0.3f, 0));
        Set(gun, "GunTowerBullet", shot);
        Set(gun, "EmptyBullet", casing);
        return Fill(gun, "FireEffect", "FireEffects");
    }

    /// <summary>A soldier or vehicle prefab, tagged with its kind; the tanks carry an AudioSource.</summary>
    static GameObject Enemy<T>(string tag, float width, GameObject shot, GameObject casing) where T : MonoBehaviour
    {
        GameObject enemy = Prefab(tag, tag, 0, 0);
        if (tag.StartsWith("tank", StringComparison.OrdinalIgnoreCase)) enemy.AddComponent<AudioSource>();
        Soldier<T>(enemy, -1, width, shot, casing);
        return enemy;
    }

    /// <summary>Fills a soldier's fields; facing is 1 for one that walks right, -1 for one that walks left.</summary>
    static void Soldier<T>(GameObject body, float facing, float width, GameObject shot, GameObject casing) where T : MonoBehaviour
    {
        T soldier = Box(body, width, 3).AddComponent<T>();
        Set(soldier, "FirePos", Obj("FirePos", body.transform, facing * 1.5f, 0.3f));
        Set(soldier, "Bullet", shot);
        Set(soldier, "EmptyBullet", casing);
        Set(soldier, "AddCions", coins);
        Fill(soldier, "FireEffect", "EmptyBulletPos", "BloodSpotPos", "Dirt", "dirt");
    }

    static GameObject Plane(string tag, Quaternion rotation, GameObject bomb)
    {
        GameObject plane = Prefab(tag, tag, 0, 0);
        plane.transform.localRotation = rotation;
        F22Script script = plane.AddComponent<F22Script>();
        script.BombPos = Obj("BombPos", plane.transform, 0, -0.5f);
        script.Bomb = bomb;
        return Fill(script).gameObject;
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>A template under the inactive Prefabs object: not live itself, its clones are.</summary>
    static GameObject Prefab(string name, string tag, float width, float height, params Type[] components)
    {
        GameObject g = Obj(name, prefabs.transform, 0, 0, tag);
        if (width > 0) Box(g, width, height);
        foreach (Type type in components) g.AddComponent(type);
        return g;
    }

    static GameObject Box(GameObject g, float width, float height)
    {
        g.AddComponent<Collider2D>().size = new Vector2(width, height);
        return g;
    }

    static Image Image(string name) => Obj(name).AddComponent<Image>();

    static GameObject Button(string name, Transform parent, Action onClick)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<Button>().onClick = onClick;
        return g;
    }

    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    /// <summary>
    /// Gives each field left unset a blank placeholder: a child object for the names given, a child
    /// holding the component for a component, a sprite for a sprite, and the self-removing effect
    /// prefab for any other object.
    /// </summary>
    static T Fill<T>(T script, params string[] children) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GameObject))
                f.SetValue(script, children.Contains(f.Name) ? Obj(f.Name, script.transform) : effect);
            else if (f.FieldType.IsSubclassOf(typeof(Component)))
                f.SetValue(script, Obj(f.Name, script.transform).AddComponent(f.FieldType));
            else if (f.FieldType == typeof(Sprite))
                f.SetValue(script, new Sprite { name = f.Name });
        }
        return script;
    }
}
