using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the host's scenes through the engine's stand-in, as the host does.</summary>
static class Play
{
    /// <summary>
    /// Loads a scene and runs its first frame, in which its scripts start; setUp runs once the
    /// scene is built, after the last frame of the scene before.
    /// </summary>
    public static void Load(string scene, System.Action setUp = null)
    {
        Scenes.Register();
        Input.mouseHeld = false;
        Input.keysHeld.Clear();
        Application.quitting = false;
        Application.LoadLevel(scene);
        Engine.Step();
        setUp?.Invoke();
        Engine.Step();
    }

    public static void Click(string button)
    {
        GameObject.Find(button).GetComponent<Button>().onClick();
        Engine.Step();
    }

    public static void PressEscape()
    {
        Input.keysHeld.Add(KeyCode.Escape);
        Engine.Step();
        Input.keysHeld.Remove(KeyCode.Escape);
    }

    /// <summary>Holds the left button for the given seconds with the cursor over world point (x, y).</summary>
    public static void Fire(float x, float y, float seconds)
    {
        Input.mousePosition = new Vector3((x + 15) * 50, (y + 9) * 50, 0);
        Input.mouseHeld = true;
        Engine.Run(seconds);
        Input.mouseHeld = false;
    }

    public static GameObject Spawn(GameObject prefab, float x, float y) =>
        Object.Instantiate(prefab, new Vector3(x, y, 0), prefab.transform.rotation);

    /// <summary>Drops a copy of the prefab on target and runs the frame in which they meet.</summary>
    public static void Hit(GameObject target, GameObject prefab)
    {
        Spawn(prefab, target.transform.position.x, target.transform.position.y);
        Engine.Step();
    }

    public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    public static T Find<T>() where T : Component => Object.FindObjectOfType<T>();

    /// <summary>EnemiesScript's prefabs: Ak47, TankGun, RocketSolder, tankRocket, RocketH, enemy plane.</summary>
    public static GameObject Enemy(int kind) => Find<EnemiesScript>().AllEnemies[kind];

    public static GameObject PlayerBullet => Find<GameScript>().GunTowerBullet;
    public static GameObject PlayerRocket => Find<RocketGunScript>().GunTowerBullet;
    public static GameObject DamageDirt => Find<EarthScript>().DamageDirt;
}
