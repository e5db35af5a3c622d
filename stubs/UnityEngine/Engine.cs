// Stand-in for the Unity engine: time, input, logging, saved preferences, the system and the screen, and the
// components without art or sound: a sprite, clip or animator controller is a blank object with a name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Time
    {
        /// <summary>
        /// Always 0.02 s here, unlike Unity, which reports the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public class Input
    {
        // True in the frame after a tap.
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
    }

    public class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    // Kept in a file (UNITY_PLAYERPREFS names it), so that they survive a restart.
    public class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "playerprefs.txt");

        static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) => HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : 0;

        public static float GetFloat(string key) => HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : 0f;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Every set rewrites the file here, whereas Unity writes to disk on PlayerPrefs.Save
            // or on quit.
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public enum SystemLanguage { Arabic, Dutch, English, Indonesian, Portuguese, Spanish, Unknown }

    public class Application
    {
        // Follows the process's culture (LANG).
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Languages outside these six give Unknown here, unlike Unity, which has members
                // for many more.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ar": return SystemLanguage.Arabic;
                    case "nl": return SystemLanguage.Dutch;
                    case "en": return SystemLanguage.English;
                    case "id": return SystemLanguage.Indonesian;
                    case "pt": return SystemLanguage.Portuguese;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public class Resources
    {
        // A blank asset of the asked type, named by its path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Any path gives an asset here, whereas Unity returns null when nothing is at that
            // path.
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    // Logs what it plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop here; in Unity it turns false when the clip ends.
            isPlaying = true;
            Debug.Log("AudioSource plays " + clip?.name);
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip oneShot, float volumeScale) => Debug.Log("AudioSource plays once " + oneShot?.name);
    }
}
