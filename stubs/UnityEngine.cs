// Stand-in for the Unity engine, which can't be had here: the members that the game's scripts call,
// kept plain, and Engine, Unity's own part, which the example and the tests drive: the scenes in
// build order, the objects of the loaded one, and the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
                return target;
            float part = maxDistanceDelta / distance;
            return new Vector2(current.x + (target.x - current.x) * part, current.y + (target.y - current.y) * part);
        }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
    }

    public struct Vector3
    {
        /// <summary>
        /// There is no z field here, unlike Unity's Vector3.
        /// </summary>
        public float x, y;

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color white = new Color(1, 1, 1);

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public enum KeyCode
    {
        Escape
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Activating sends no OnEnable here, unlike Unity. Awake waits for the next Frame instead
        /// of running when the object first becomes active.
        /// </summary>
        public void SetActive(bool value)
        {
            if (!value)
                Engine.Send(this, "OnDisable");
            activeSelf = value;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // This gives null for a tag no active object has, as Unity does, but Unity throws for
            // an undefined tag.
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// A missing receiver is silently ignored here, while Unity's SendMessage logs an error by
        /// default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            Engine.Send(gameObject, methodName);
        }

        internal void CopyTo(GameObject copy)
        {
            var component = (Component)MemberwiseClone();
            component.gameObject = copy;
            copy.components.Add(component);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        /// <summary>
        /// Unlike Unity, the clone gets no children and always starts active. Components are
        /// MemberwiseClone copies, so a started flag carries over and skips Awake and Start.
        /// Skip(1) leaves out the Transform that the constructor already made.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (var component in original.components.Skip(1))
                component.CopyTo(copy);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// This removes the object at once, while Unity destroys after the frame's updates and
        /// takes children too.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.SetActive(false);
            Engine.objects.Remove(obj);
        }
    }

    public class Collider2D : Component
    {
        /// <summary>
        /// Every collider here is a circle of this radius around its object, whatever its shape in
        /// Unity.
        /// </summary>
        public float radius = 0.5f;
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hit = Engine.Colliders().FirstOrDefault(c => Vector2.Distance(c.transform.position, origin) < c.radius);
            return new RaycastHit2D { transform = hit?.transform };
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioSource : Component
    {
        public bool playOnAwake, loop;

        public void Play()
        {
            Console.WriteLine("sound " + gameObject.name);
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// This throws when no active object is tagged MainCamera, where Unity returns null.
        /// </summary>
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); } }

        // Screen points are world points here.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    // What the example presses: the mouse's place and left button, and the Escape key.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButton, escape;
        internal static bool mouseButtonBefore, escapeBefore;

        /// <summary>
        /// The button and key arguments are ignored, so only the left button and Escape exist.
        /// </summary>
        public static bool GetMouseButton(int button) { return mouseButton; }

        public static bool GetMouseButtonUp(int button) { return mouseButtonBefore && !mouseButton; }

        public static bool GetKey(KeyCode key) { return escape; }

        public static bool GetKeyUp(KeyCode key) { return escapeBefore && !escape; }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        /// <summary>
        /// Only ints are kept, loaded once from PlayerPrefs.txt and written only by Save. Unity
        /// also writes on quit.
        /// </summary>
        static Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split(' ')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + " " + pair.Value));
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    // Social and GooglePlayGames.PlayGamesPlatform stand in for the sign-in service together.
    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = GooglePlayGames.PlayGamesPlatform.activated;
            if (authenticated)
                Console.WriteLine("signed in");
            callback(authenticated);
        }
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        public static Dictionary<string, long> leaderboards = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated && (!leaderboards.ContainsKey(board) || leaderboards[board] < score))
                leaderboards[board] = score;
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var board in leaderboards)
                Console.WriteLine("leaderboard " + board.Key + " " + board.Value);
        }
    }

    public static class Engine
    {
        public const float step = 0.05f;
        public static (string name, Action build)[] scenes;
        public static List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static int next = -1;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float at;
        }

        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;

            var fresh = Behaviours().Where(b => !b.started).ToList();
            foreach (var behaviour in fresh)
            {
                behaviour.started = true;
                Call(behaviour, "Awake");
            }
            foreach (var behaviour in fresh)
                Call(behaviour, "Start");

            var colliders = Colliders().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two overlapping colliders get OnTriggerEnter2D once per start of
                    // overlap. Unity needs a Rigidbody2D and a trigger, and also sends Stay and
                    // Exit.
                    if (Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            touching = now;

            if (Input.mouseButton && !Input.mouseButtonBefore)
            {
                var hit = Physics2D.Raycast(Input.mousePosition, Vector2.zero);
                if (hit.transform != null)
                    Send(hit.transform.gameObject, "OnMouseDown");
            }

            foreach (var behaviour in Behaviours().Where(b => b.started))
                Call(behaviour, "Update");

            foreach (var routine in routines.ToList())
                if (!routine.owner.gameObject.activeInHierarchy || Time.time >= routine.at && !Resume(routine))
                    routines.Remove(routine);

            if (next >= 0)
            {
                foreach (var o in objects.ToList())
                    Send(o, "OnDisable");
                objects.Clear();
                routines.Clear();
                touching.Clear();
                Application.loadedLevel = next;
                next = -1;
                Console.WriteLine("scene " + scenes[Application.loadedLevel].name);
                scenes[Application.loadedLevel].build();
            }

            Input.mouseButtonBefore = Input.mouseButton;
            Input.escapeBefore = Input.escape;
        }

        internal static IEnumerable<Collider2D> Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        // Unity reaches the scripts' messages by name, private ones too, and only on active objects.
        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && behaviour.gameObject.activeInHierarchy)
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Send(GameObject o, string message, params object[] args)
        {
            foreach (var behaviour in o.components.OfType<MonoBehaviour>().ToList())
                Call(behaviour, message, args);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Resume(routine))
                routines.Add(routine);
        }

        static bool Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            // Only WaitForSeconds may be yielded here; Unity also accepts null.
            routine.at = Time.time + ((WaitForSeconds)routine.body.Current).seconds;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // An unknown name gives index -1, so nothing loads, where Unity logs an error.
            LoadScene(Array.FindIndex(Engine.scenes, scene => scene.name == sceneName));
        }

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.next = sceneBuildIndex;
        }
    }
}
