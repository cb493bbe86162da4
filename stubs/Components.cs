// Stand-in for the Unity components that the game's scripts use. They keep their values and do
// the plain thing: no physics solver, no rendering and no sound output. StandIn.Host moves
// non-kinematic bodies by their velocity and delivers contacts as Collision2D.
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f, gravityScale = 1f;
        public bool isKinematic, freezeRotation;

        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x / mass * Host.Step, velocity.y + force.y / mass * Host.Step);
    }

    public class ConstantForce2D : Behaviour
    {
        public Vector2 force;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector2 Size => new Vector2(1, 1);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Size => new Vector2(2 * radius, 2 * radius);
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class HingeJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public bool useMotor;
    }

    public class WheelJoint2D : Behaviour
    {
        public bool useMotor;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Keeps the state it last played and its bool and int parameters.
    /// </summary>
    public class Animator : Behaviour
    {
        public string state;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && (bool)value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var value) ? (int)value : 0;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays and stops without sound; its time runs on while it plays, and it remembers the
    /// one-shots it played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop()
        {
            isPlaying = false;
            time = 0f;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => oneShots.Add(clip);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public string sortingLayerName = "Default";
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }
}
