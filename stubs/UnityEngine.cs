// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts and
// the start call. Scenes, frames and loads are the start's part (example/); art is just a name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class GameObject
    {
        /// <summary>The objects of the loaded scene; the start empties it when it loads another.</summary>
        public static readonly List<GameObject> SceneObjects = new List<GameObject>();
        public string name;
        public GameObject parent;
        bool active = true;
        readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Unity's GameObject constructor takes no parent; here the parent is a plain reference
        /// that activeInHierarchy follows, with no Transform.
        /// </summary>
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            SceneObjects.Add(this);
        }

        public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => SceneObjects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class AudioClip
    {
        public string name;
    }

    public class Sprite
    {
        public string name;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Play and PlayOneShot print a line instead of outputting audio, and print nothing while
        /// the component is disabled.
        /// </summary>
        public void Play()
        {
            if (enabled) Console.WriteLine("sound: " + gameObject.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (enabled) Console.WriteLine("sound: " + clip.name);
        }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>The key the start presses in this frame.</summary>
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;
        /// <summary>The scene asked for, by index or name; the start loads it at the end of the frame.</summary>
        public static object levelToLoad;
        public static bool quit;

        public static void LoadLevel(int index) => levelToLoad = index;
        public static void LoadLevel(string name) => levelToLoad = name;
        /// <summary>
        /// Only sets the flag that the start's input loop checks; Unity closes the running player
        /// instead.
        /// </summary>
        public static void Quit() => quit = true;
        /// <summary>
        /// Prints the address instead of opening it, as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class QualitySettings
    {
        const int Highest = 5;
        static int level = 3;

        public static void IncreaseLevel() => level = Math.Min(level + 1, Highest);
        public static void DecreaseLevel() => level = Math.Max(level - 1, 0);
        public static int GetQualityLevel() => level;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
