// Stand-in for the game engine's built-in components; not the engine itself. Nothing is drawn or
// played: each keeps the values that the game's scripts set, for the host and the tests to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An orthographic camera over Screen.width by Screen.height pixels.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        float halfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (2 * p.x / Screen.width - 1) * halfWidth, c.y + (2 * p.y / Screen.height - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / halfWidth + 1) * Screen.width / 2, ((p.y - c.y) / orthographicSize + 1) * Screen.height / 2, p.z - c.z);
        }
    }

    /// <summary>A box at its object's position; overlaps are found by the frame loop.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 <= size.x + other.size.x && Math.Abs(a.y - b.y) * 2 <= size.y + other.size.y;
        }
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>Keeps the impulses it is given as velocity; there is no physics beyond that.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        public void AddForce(Vector2 force, ForceMode2D mode) { velocity.x += force.x; velocity.y += force.y; }

        public void AddTorque(float torque, ForceMode2D mode) => angularVelocity += torque;
    }

    public class Animator : Component
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        public float speed = 1;

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.GetValueOrDefault(name);

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (Animator)base.CopyTo(owner);
            copy.integers = new Dictionary<string, int>(integers);
            return copy;
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public bool isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
        public Color32 color;
    }

    public class Text : Component
    {
        public string text = "";
    }
}
