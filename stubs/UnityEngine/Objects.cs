// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, coroutines): scene objects with components, Find, Instantiate, Destroy, SendMessage.
// Written for this project from what its scripts call; the frame loop that runs them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get => this is Component c ? c.gameObject.objectName : objectName;
            set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
        }

        /// <summary>A destroyed object is false and equal to null, as in Unity.</summary>
        public static implicit operator bool(Object o) => !IsNull(o);
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        internal Object Copy() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Instantiate(original, position, rotation);

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static Object[] FindObjectsOfType(Type type) => Engine.Components().Where(type.IsInstanceOfType).ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            AddComponent(typeof(Transform));
            if (inScene) Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            Engine.SetSerializedDefaults(component);
            components.Add(component);
            return component;
        }

        /// <summary>Calls the named method on every component that has it, whatever its visibility.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var component in components.ToList())
                received |= Engine.Call(component, methodName) != Engine.NoReceiver;
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Compares the whole name only, so a name containing '/' is matched literally. Unity reads
        /// such a name as a path through the hierarchy, and this stub has no parent-child links.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// Any tag string is accepted: a tag that no object carries gives an empty array here.
        /// Unity throws for a tag not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public GUIText guiText => GetComponent<GUIText>();
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 eulerAngles => rotation.eulerAngles;
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingFor;
        internal double resumeAt;
        internal int lastFrame;
        internal bool done;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
