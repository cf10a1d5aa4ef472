// A stand-in for the Unity engine, which is not rebuilt: the members the game's scripts call, and what the start
// and the tests need to play Unity's part (Engine, the frame loop, is not Unity's).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class AudioClip { public string name; }

    public class WaitForSeconds(float seconds)
    {
        public float seconds = seconds;
    }

    public static class Application
    {
        public static Action quitting;
        /// <summary>
        /// Raises quitting at once, also in tests; Unity ignores Quit in the editor.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;
        internal bool destroyed;
        internal List<Component> components = new();
        public GameObject(string name) => Engine.objects.Add(this);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public static implicit operator bool(GameObject exists) => exists != null && !exists.destroyed;
    }

    public class Component
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
        /// <summary>
        /// Marks the object gone at once, where Unity waits until the current frame's updates are
        /// over.
        /// </summary>
        public static void Destroy(GameObject obj) => obj.destroyed = true;
        internal void Call(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class AudioSource : Component
    {
        AudioClip current;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public AudioClip clip { get => current; set { isPlaying &= value == current; current = value; } } // a new clip stops
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new();
        static List<(IEnumerator routine, long until)> waiting = new();
        static long now; // ms of the last frame
        internal static int scene;

        public static void Reset()
        {
            objects.Clear();
            waiting.Clear();
            (now, scene, Application.quitting) = (-10, 0, null); // no frame yet
        }

        // A frame each 10 ms, one at least: Start once, Update, then coroutines whose WaitForSeconds is over.
        public static void Run(float seconds)
        {
            long end = now + (long)Math.Round(seconds * 1000);
            do
            {
                now += 10;
                foreach (var obj in objects.ToList())
                    foreach (var script in obj.components.OfType<MonoBehaviour>().Where(_ => obj.activeSelf && obj))
                    {
                        if (!script.started) script.Call("Start");
                        script.started = true;
                        script.Call("Update");
                    }
                foreach (var wait in waiting.Where(wait => wait.until <= now).ToList())
                {
                    waiting.Remove(wait);
                    Resume(wait.routine);
                }
            } while (now < end);
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, now + (long)Math.Round(((WaitForSeconds)routine.Current).seconds * 1000)));
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component { public float value; }
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        /// <summary>
        /// Only records the index: Unity would also unload the current scene's objects, which keep
        /// running here.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.scene = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
    }
}
