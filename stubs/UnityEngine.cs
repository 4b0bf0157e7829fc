// A plain stand-in for the Unity engine, not Unity's code: written from the calls of the scripts in src/,
// with only what they use and what the start (example/) needs to build its scenes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // copies the object with its components into the loaded scene, then wakes its scripts
        public static Object Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = original.transform.position;
            // Components after the transform are shallow copies, and children are not copied.
            // Unity copies the whole hierarchy.
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Application.Wake(new[] { copy });
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>(); // the transform first

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Application.objects.Add(this); // a new object lives in the loaded scene
        }

        public Transform transform => (Transform)components[0];

        public void SetActive(bool value)
        {
            // Only the flag changes here. In Unity, deactivating also deactivates children and
            // sends OnDisable.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Inactive objects and undefined tags are found or give null here. Unity skips
            // inactive objects and throws for an undefined tag.
            return Application.objects.Find(found => found.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            // The child is not removed from an earlier parent, and worldPositionStays is ignored.
            parent.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Collider2D : Component { }

    public class AudioSource : Component
    {
        // no speaker here: says which clip it would play, and how loud
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            System.Console.WriteLine("play " + clip.name + " at volume " + volume);
        }
    }

    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type) { }
    }

    public static class Application
    {
        public static string[] levels = { }; // scene names in build order, handed in by the start
        public static System.Action<string> fill; // fills a named scene, as Unity's scene files do
        public static List<GameObject> objects = new List<GameObject>(); // the loaded scene
        public static int loadedLevel;
        public static bool quitting; // tells the start to end

        public static void LoadLevel(string name)
        {
            LoadLevel(System.Array.IndexOf(levels, name));
        }

        public static void LoadLevel(int index)
        {
            objects = new List<GameObject>();
            loadedLevel = index;
            fill(levels[index]);
            Wake(objects.ToArray());
        }

        // every script's Main, then every Start, as Unity sends them
        internal static void Wake(GameObject[] woken)
        {
            var scripts = woken.SelectMany(found => found.components).OfType<MonoBehaviour>().ToArray();
            foreach (var message in new[] { "Main", "Start" })
            {
                foreach (var script in scripts)
                {
                    script.GetType().GetMethod(message)?.Invoke(script, null);
                }
            }
        }

        // no browser here: says which address it would open
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            quitting = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> kept = new Dictionary<string, int>(); // in memory for the run

        public static void SetInt(string key, int value)
        {
            kept[key] = value;
        }

        public static int GetInt(string key)
        {
            return kept.GetValueOrDefault(key);
        }

        public static void DeleteAll()
        {
            kept.Clear();
        }
    }

    public static class Random
    {
        static System.Random numbers = new System.Random();

        public static int Range(int min, int max)
        {
            return numbers.Next(min, max);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}
