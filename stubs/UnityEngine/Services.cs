// Stand-in for the Unity engine's services and plain components: PlayerPrefs (kept in memory; Save
// writes them to the host's file where a host gives one),
// Time, Application, SceneManager, Input, Screen, Debug, WaitForSeconds, WWW (local files only:
// no network here), JsonUtility, Gizmos (records what is drawn), Texture2D, colliders, Camera and
// audio. Only the members the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// All of this is static state that the scripts read and Host sets, and Host.Reset puts several
    /// of these values back.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }

        public static void Save()
        {
            Host.WritePrefs();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static float time;
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int loadedLevel { get; internal set; }

        public static string loadedLevelName
        {
            get { return Host.scenes[loadedLevel].name; }
        }

        public static void LoadLevel(int index)
        {
            Host.pending = index;
        }

        public static void OpenURL(string url)
        {
            Host.Print("open URL: " + url);
        }

        public static void Quit()
        {
            Host.Print("quit");
            Host.quit = true;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? pressed;

        // A press lasts one frame: the key goes down and comes up in it.
        public static bool GetKeyDown(KeyCode key) { return pressed == key; }
        public static bool GetKeyUp(KeyCode key) { return pressed == key; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Debug
    {
        /// <summary>
        /// A null message throws here, while Unity logs it as Null.
        /// </summary>
        public static void Log(object message) { Host.Print(message.ToString()); }
        public static void LogError(object message) { Host.Print("error: " + message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Texture2D : Object
    {
    }

    // Reads file: URLs at once; any other address fails, as this machine has no network.
    public class WWW
    {
        public readonly string text;
        public readonly string error;
        public readonly Texture2D texture;

        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (!uri.IsFile)
                    throw new IOException("no network here: " + url);
                text = File.ReadAllText(uri.LocalPath);
                texture = new Texture2D { name = url };
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Public fields and properties are filled here; Unity's JsonUtility also fills private
            // fields marked SerializeField and skips properties.
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public static class Gizmos
    {
        public static readonly List<string> drawn = new List<string>();
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) { drawn.Add("sphere " + center + " " + radius + " " + color); }
        public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add("line " + from + " " + to + " " + color); }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            int index = Host.scenes.FindIndex(s => s.name == sceneName);
            if (index < 0)
                Debug.LogError("no scene named " + sceneName);
            else
                Host.pending = index;
        }
    }
}
