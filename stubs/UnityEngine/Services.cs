// Stand-in for the Unity engine, which is not on these machines: input, logging, JSON, saved
// preferences, resources, paths and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        A = 97,
        D = 100,
        S = 115,
        W = 119
    }

    /// <summary>The host sets the keys and the pointer; a key pressed shows in GetKeyDown for one frame.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_pressed.Contains(key);

        public static void SetKey(KeyCode key, bool held)
        {
            if (!held)
                s_held.Remove(key);
            else if (s_held.Add(key))
                s_pressed.Add(key);
        }

        internal static void EndFrame() => s_pressed.Clear();

        internal static void Clear()
        {
            s_held.Clear();
            s_pressed.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("ERROR " + message);
    }

    /// <summary>Public fields, handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// System.Text.Json also writes and reads public properties. Unity's JsonUtility uses only
        /// serializable fields and ignores properties.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), s_options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, s_options);
    }

    /// <summary>Kept in PlayerPrefs.json in the working folder, written on every change.</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";
        internal static Dictionary<string, string> s_values;

        private static Dictionary<string, string> Values => s_values ??= File.Exists(FileName)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName))
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Unity keeps preferences in platform storage and writes them on PlayerPrefs.Save or
            // on quit, not to a JSON file in the working folder.
            File.WriteAllText(FileName, JsonSerializer.Serialize(Values));
        }
    }

    /// <summary>
    /// Prefabs the host registered; TextAssets from the Resources folder beside the program; a blank
    /// placeholder for missing art (textures and materials).
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

        public static void Register(string path, GameObject prefab)
        {
            Host.Forget(prefab);
            s_assets[path] = prefab;
        }

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (s_assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset))
                return asset;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file != null && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
                return new TextAsset(File.ReadAllText(file)) { name = path };
            if (typeof(Texture).IsAssignableFrom(systemTypeInstance) || systemTypeInstance == typeof(Material))
            {
                Object blank = (Object)Activator.CreateInstance(systemTypeInstance);
                blank.name = path;
                return blank;
            }
            return null;
        }
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    public class HideInInspector : Attribute
    {
    }

    public class AsyncOperation
    {
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>There are no scenes to load here: the request is logged.</summary>
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Debug.Log("[scene] load " + sceneName);
            // This AsyncOperation has no progress, completion flag or event. Unity's reports the
            // load's progress and when it is done.
            return new AsyncOperation();
        }
    }
}
