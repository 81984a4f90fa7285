// Stand-in for Unity's built-in components and assets: GUIText, GUITexture, Renderer, Material,
// AudioSource, AudioListener, Camera, Texture, Rigidbody, and a plain 2D physics (Rigidbody2D,
// CircleCollider2D, Physics2D, Collision2D). Nothing is rendered or played: they hold their values.
// Written for this project from what its scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string property, Color color) => colors[property] = color;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : default;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        /// <summary>Whether a screen point (bottom-left origin) is on the texture: its transform's
        /// viewport position plus pixelInset.</summary>
        public bool HitTest(Vector3 screenPosition) => new Rect(
            transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y,
            pixelInset.width, pixelInset.height).Contains(screenPosition);
    }

    public class Renderer : Component
    {
        Material shared;
        public bool enabled = true;
        public Material material => shared ??= new Material();
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying turns true whenever a clip is set and never turns false again, unlike Unity,
        /// where it clears when the clip ends or playback stops.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        /// <summary>
        /// Plays nothing and leaves isPlaying unchanged, unlike Unity, where PlayOneShot plays the
        /// clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.Components().OfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        /// <summary>Orthographic: the camera's view of 2 * orthographicSize units high fills the screen.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            float unit = Screen.height / (2 * orthographicSize);
            return new Vector3((p.x - c.x) * unit + Screen.width / 2f, (p.y - c.y) * unit + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, gravityScale = 1, mass = 1;
        public void AddForce(Vector2 force) => velocity = velocity + force * (Time.fixedDeltaTime / mass);
        public void AddTorque(float torque) => angularVelocity += torque * Time.fixedDeltaTime / mass;
    }

    public class CircleCollider2D : Component
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static readonly HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            var key = (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));
            if (ignore) ignored.Add(key); else ignored.Remove(key);
        }

        internal static void Reset()
        {
            ignored.Clear();
            touching.Clear();
        }

        /// <summary>Moves the bodies, then tells both objects of each pair of circles that began to overlap.</summary>
        internal static void Step(float dt)
        {
            var all = Engine.Components();
            foreach (var body in all.OfType<Rigidbody2D>())
            {
                body.velocity = body.velocity + gravity * (body.gravityScale * dt);
                body.transform.position += (Vector3)(body.velocity * dt);
                body.transform.Rotate(0, 0, body.angularVelocity * dt);
            }
            var circles = all.OfType<CircleCollider2D>().ToList();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < circles.Count; i++)
                for (int j = i + 1; j < circles.Count; j++)
                {
                    CircleCollider2D a = circles[i], b = circles[j];
                    int la = a.gameObject.layer, lb = b.gameObject.layer;
                    if (ignored.Contains((System.Math.Min(la, lb), System.Math.Max(la, lb)))) continue;
                    // Any two overlapping circles report contact, with or without a Rigidbody2D,
                    // and neither is pushed apart, unlike Unity, which needs a Rigidbody2D on one
                    // of them and resolves the overlap.
                    if ((a.transform.position - b.transform.position).magnitude <= a.radius + b.radius) now.Add((a, b));
                }
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                Tell(a.gameObject, b.gameObject);
                Tell(b.gameObject, a.gameObject);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Tell(GameObject target, GameObject other)
        {
            var collision = new Collision2D { gameObject = other };
            foreach (var c in target.components.ToList())
                if (!c.destroyed) Engine.Call(c, "OnCollisionEnter2D", collision);
        }
    }
}
