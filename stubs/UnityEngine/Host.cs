// Stands in for Unity's engine: the frame loop, devices and log, and the few calls with which the host's part
// (the example, the tests) does what the Unity editor and player would: run a frame, press a key, set an axis, report a contact.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();

        // One frame: Start for scripts that have not started, Update for all, coroutines, bodies move by their velocity,
        // and what was destroyed goes.
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            var scripts = GameObject.live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in scripts.Where(s => s)) Send(script, "Update");
            foreach (var routine in routines.ToArray())
            {
                if (!routine.owner || ((routine.wait -= deltaTime) <= 0f && !routine.Step())) routines.Remove(routine);
            }
            foreach (var body in GameObject.live.SelectMany(g => g.components).OfType<Rigidbody2D>().ToList())
            {
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            foreach (var obj in doomed) Object.Remove(obj);
            doomed.Clear();
            Input.down.Clear();
            Input.up.Clear();
        }

        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
            Input.held.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
        }

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        // The physics engine's report of two colliders touching: each side hears of the other.
        public static void Collide(Collider2D a, Collider2D b)
        {
            if (Physics2D.ignored.Contains((a, b))) return;
            a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject }, SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
        }

        // OnTriggerEnter2D, OnTriggerStay2D or OnTriggerExit2D between a trigger and another collider, sent to both.
        public static void Trigger(string message, Collider2D a, Collider2D b)
        {
            if (Physics2D.ignored.Contains((a, b))) return;
            a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
        }

        // An empty world: no objects, keys, axes, coroutines, ignored pairs or scene hooks, in an unnamed scene.
        public static void Reset()
        {
            routines.Clear();
            doomed.Clear();
            Input.down.Clear();
            Input.held.Clear();
            Input.up.Clear();
            Input.axes.Clear();
            Physics2D.ignored.Clear();
            SceneManager.Reset();
        }

        // Calls a script's method by name, whatever its access, with the value where it takes one.
        internal static void Send(Component component, string methodName, object value = null)
        {
            if (component is not MonoBehaviour || !component) return;
            var method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName);
            try
            {
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public enum KeyCode
    {
        Space = 32,
        E = 101,
        F = 102,
        Q = 113,
        W = 119
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyDown(string name) => GetKeyDown(System.Enum.Parse<KeyCode>(name, true));

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int height => 600;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}
