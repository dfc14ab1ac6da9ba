// The start: a console host that builds the scenes, runs the frames and passes on the commands
// typed on standard input, one a line; after each it prints one line of what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Register must run before any scene loads. LoadLevel only records the name, and the Step
        // after it runs one frame over the empty scene and builds Logo at the end of that frame,
        // so the first status line reads t=0.0s Logo.
        Scenes.Register();
        Application.LoadLevel("Logo");
        Engine.Step();
        Console.WriteLine(Status());
        string line;
        // The loop stops at the end of standard input or once a script has called
        // Application.Quit; the flag is checked first, so no further line is read after quitting.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine(Do(words) ? Status() : "unknown command or button: " + line.Trim());
        }
        if (Application.quitting) Console.WriteLine("the game has quit");
    }

    /// <summary>Carries out one command; false when it is not one that the host knows.</summary>
    static bool Do(string[] words)
    {
        float a = 0, b = 0;
        // Numbers are parsed with the invariant culture, so a decimal point works in any locale. A
        // missing or unreadable number leaves its flag false, and the guarded cases below then
        // fall through to default.
        bool first = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a);
        bool second = words.Length > 2 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b);
        switch (words[0])
        {
            // Run already steps round(a × 60) frames, so "wait 1.5" runs 90 frames and returns
            // without the extra Step at the end.
            case "wait" when first:
                Engine.Run(a);
                return true;
            case "mouse" when first && second:
                Input.mousePosition = new Vector3(a, b, 0);
                break;
            case "down":
                Input.mouseHeld = true;
                break;
            case "up":
                Input.mouseHeld = false;
                break;
            // The key is held for exactly one frame, so GetKeyDown sees it pressed during that
            // Step, and it is released before the next one.
            case "key" when words.Length > 1 && Enum.TryParse(words[1], out KeyCode key):
                Input.keysHeld.Add(key);
                Engine.Step();
                Input.keysHeld.Remove(key);
                return true;
            // Find sees only active objects, so a hidden button, such as a level that is not open
            // yet, is reported as unknown.
            case "click" when words.Length > 1 && GameObject.Find(words[1])?.GetComponent<Button>() is Button button:
                button.onClick();
                break;
            default:
                return false;
        }
        Engine.Step();
        return true;
    }

    static string Status()
    {
        string scene = Application.loadedLevelName, status = $"t={Time.time:0.0}s {scene}";
        if (scene == "Levels")
            return status + " open: " + string.Join(" ", Enumerable.Range(1, 4).Select(i => "Level" + i).Where(n => GameObject.Find(n) != null));
        if (!scene.StartsWith("Level")) return status;
        return status + $" health={GameScript.HealthCount:0.#} money={GameScript.MoneyCount} enemies={EnemiesScript.EneimsAll}"
            + $" bullets={SGunScript.SGunBullet} rockets={RocketGunScript.rocketBullet} stars={GameScript.RankCount}"
            + (UIScript.Paused ? " paused" : "");
    }
}
