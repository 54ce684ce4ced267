// Stand-in for Unity's components that the scripts use: Animator, AudioSource, sprites and plain
// 2D physics (Rigidbody2D, colliders, Physics2D). Not Unity: nothing is drawn or heard, and the
// host sends the contacts.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, int> ints = new Dictionary<string, int>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.ints = new Dictionary<string, int>(ints);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public class AudioClip : Object { }

    /// <summary>Keeps mute and plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public enum RigidbodyType2D { Dynamic, Static }

    public enum ForceMode2D { Impulse }

    /// <summary>A Dynamic body moves by its velocity each frame, and an impulse adds to it; no gravity,
    /// no contact solving.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public readonly GameObject gameObject;

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public static class Physics2D
    {
        /// <summary>Recorded only.</summary>
        public static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        public static readonly HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2) => ignoredLayers.Add((layer1, layer2));
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignoredPairs.Add((collider1, collider2));
    }
}
