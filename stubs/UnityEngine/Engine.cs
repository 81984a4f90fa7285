// Stand-in for the Unity player's frame loop, with the calls a host (the example, the tests) makes
// instead of Unity's player: step a frame, click, type, press a key, build a level on LoadLevel.
// Not part of Unity's API; written for this project (see ../../README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly object NoReceiver = new object();
        internal static string pendingLevel;
        internal static double time;
        static double fixedTime;
        static int frame;

        /// <summary>Builds the named level into the (empty) scene; false for a name it does not know.</summary>
        public static Func<string, bool> LevelBuilder;
        public static bool QuitRequested { get; internal set; }
        /// <summary>Every line logged through Debug since the last Reset.</summary>
        public static readonly List<string> Logs = new List<string>();

        public static void Reset()
        {
            ClearScene();
            toDestroy.Clear();
            Logs.Clear();
            pendingLevel = null;
            QuitRequested = false;
            time = fixedTime = frame = 0;
            Time.time = 0;
            Time.deltaTime = FrameTime;
            Screen.width = 546;
            Screen.height = 960;
            AudioListener.volume = 1;
            QualitySettings.masterTextureLimit = 0;
            PlayerPrefs.Open(null);
            Input.Clear();
            GUI.drawn.Clear();
        }

        /// <summary>An object kept out of the scene until Instantiate copies it in.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>A click at a screen point (top-left origin) for the next frame: GUI, mouse and touch.</summary>
        public static void Click(float x, float y) => Input.Click(x, y);
        /// <summary>Text typed one character a frame into the first text field drawn.</summary>
        public static void TypeText(string text) => GUI.typed = text;
        public static void Press(KeyCode key) => Input.key = key;

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Wait(float seconds) => Step((int)Math.Round(seconds / FrameTime));

        static void Frame()
        {
            frame++;
            time += FrameTime;
            Time.time = (float)time;
            // Every frame advances exactly 1/60 s however long it really took, unlike Unity, whose
            // deltaTime follows the real frame time.
            Time.deltaTime = FrameTime;
            foreach (var c in Components().Where(c => !c.started && (!(c is Behaviour b) || b.enabled)))
            {
                c.started = true;
                Call(c, "Main");
                // No Awake or OnEnable is sent before Start, unlike Unity.
                if (Call(c, "Start") is IEnumerator routine) StartCoroutine((MonoBehaviour)c, routine);
            }
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                Time.deltaTime = FrameTime;
            }
            Broadcast("Update");
            foreach (var co in coroutines.ToList())
                if (!co.done && co.lastFrame < frame && Ready(co)) Advance(co);
            coroutines.RemoveAll(co => co.done || co.owner.destroyed);
            Broadcast("LateUpdate");
            GUI.drawn.Clear();
            foreach (var b in Enabled())
                if (Method(b.GetType(), "OnGUI") != null)
                {
                    GUI.ResetState();
                    // OnGUI runs once a frame, unlike Unity, which calls it once for each GUI
                    // event, at least layout and repaint.
                    Call(b, "OnGUI");
                }
            Input.Clear();
            foreach (var o in toDestroy.ToList()) Kill(o);
            toDestroy.Clear();
            if (pendingLevel != null) LoadPending();
        }

        static void LoadPending()
        {
            string level = pendingLevel;
            pendingLevel = null;
            ClearScene();
            if (LevelBuilder == null || !LevelBuilder(level))
                Debug.LogError("Level '" + level + "' couldn't be loaded because it is not known to the host");
        }

        /// <summary>Destroys every scene object and stops every coroutine and contact.</summary>
        static void ClearScene()
        {
            foreach (var g in scene.ToList()) Kill(g);
            scene.Clear();
            coroutines.Clear();
            Physics2D.Reset();
        }

        internal static IEnumerable<GameObject> Live() => scene.Where(g => !g.destroyed).ToList();
        internal static IEnumerable<Component> Components() => Live().SelectMany(g => g.components).ToList();
        static IEnumerable<Behaviour> Enabled() => Components().OfType<Behaviour>().Where(b => b.enabled && b.started).ToList();

        static void Broadcast(string message)
        {
            foreach (var b in Enabled())
                if (!b.destroyed) Call(b, message);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.Name == name).OrderBy(x => x.DeclaringType == type ? 0 : 1).FirstOrDefault();
            return m;
        }

        /// <summary>Calls a message by name (any visibility), as Unity does; NoReceiver when there is none.</summary>
        internal static object Call(Component target, string name, object argument = null)
        {
            var m = Method(target.GetType(), name);
            // A handler declared without a parameter is not called when an argument is passed,
            // unlike Unity, which also sends OnCollisionEnter2D to a parameterless method.
            if (m == null || m.GetParameters().Length != (argument == null ? 0 : 1)) return NoReceiver;
            try
            {
                return m.Invoke(target, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        internal static void LogException(Exception e) =>
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            co.lastFrame = frame;
            try
            {
                co.done = !co.routine.MoveNext();
            }
            catch (Exception e)
            {
                co.done = true;
                LogException(e);
            }
            if (co.done) return;
            co.waitingFor = co.routine.Current;
            if (co.waitingFor is WaitForSeconds w) co.resumeAt = time + w.seconds - 1e-6;
        }

        static bool Ready(Coroutine co) => co.waitingFor switch
        {
            WaitForSeconds _ => time >= co.resumeAt,
            Coroutine other => other.done,
            WWW www => www.isDone,
            _ => true,
        };

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.components.Clear();
            foreach (var c in source.components)
            {
                var k = (Component)c.Copy();
                k.gameObject = copy;
                k.started = false;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // No Awake runs on the copy, unlike Unity, which calls Awake inside Instantiate.
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null)) toDestroy.Add(obj);
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                scene.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        /// <summary>
        /// What Unity's serializer gives a new component: public fields of serializable plain classes a
        /// new instance, arrays an empty array, strings "". Engine objects stay null until set.
        /// </summary>
        internal static void SetSerializedDefaults(Component component)
        {
            // Only public fields are filled, unlike Unity, which also serializes private fields
            // marked SerializeField.
            foreach (var f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var t = f.FieldType;
                if (f.GetValue(component) != null || f.IsInitOnly) continue;
                if (t == typeof(string)) f.SetValue(component, "");
                else if (t.IsArray) f.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
                         && t.GetConstructor(System.Type.EmptyTypes) != null)
                    f.SetValue(component, Activator.CreateInstance(t));
            }
        }
    }
}
