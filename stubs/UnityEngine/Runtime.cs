// Stand-in for Unity's engine: Debug, PlayerPrefs (a JSON file), Resources (files shipped beside the
// build), Application, SystemInfo, Screen, QualitySettings, attributes, ScriptableObject, TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary> Kept in persistentDataPath/prefs.json, written on every change. </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Data;
        static string s_File;

        static Dictionary<string, string> Data
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "prefs.json");
                if (s_Data != null && s_File == file)
                    return s_Data;
                s_File = file;
                s_Data = new Dictionary<string, string>();
                if (File.Exists(file))
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.DateParseHandling = DateParseHandling.None;
                    s_Data = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file), settings);
                }
                return s_Data;
            }
        }

        internal static void Forget() { s_Data = null; }

        public static void SetString(string key, string value)
        {
            Data[key] = value;
            // Each change is written to the file at once, while Unity keeps changes in memory
            // until Save is called or the application quits.
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string v;
            return Data.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static void Save()
        {
            Dictionary<string, string> data = Data;
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            File.WriteAllText(s_File, JsonConvert.SerializeObject(data, Formatting.Indented));
        }
    }

    /// <summary> Reads AppContext.BaseDirectory/Resources, where the build copies src/Resources. </summary>
    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object
        {
            return Make(typeof(T), Locate(path, typeof(T))) as T;
        }

        // path 는 확장자 없이 준다: "Data/Data" -> Data/Data.json
        static string Locate(string path, Type type)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            string want = Path.GetFileName(full);
            if (!Directory.Exists(dir))
                return null;
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                if (Path.GetFileNameWithoutExtension(file) != want && Path.GetFileName(file) != want)
                    continue;
                if (typeof(ScriptableObject).IsAssignableFrom(type) && Path.GetExtension(file) != ".json")
                    continue;
                return file;
            }
            return null;
        }

        static Object Make(Type type, string file)
        {
            if (file == null)
                return null;
            Object asset;
            // A ScriptableObject is filled from JSON, and an AudioClip comes back as an empty
            // object with no sound data, while Unity loads the imported asset's data.
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                asset = ScriptableObject.CreateInstance(type);
                JsonConvert.PopulateObject(File.ReadAllText(file), asset);
            }
            else if (type == typeof(TextAsset))
                asset = new TextAsset(File.ReadAllText(file));
            else if (type == typeof(AudioClip))
                asset = new AudioClip();
            else
                return null;
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public enum SystemLanguage
    {
        ChineseSimplified,
        English,
        Japanese,
        Korean
    }

    public static class Application
    {
        /// <summary>
        /// Nothing here reads this value, and the loop steps a fixed 1/60 s per frame, whereas
        /// Unity paces its frames by it.
        /// </summary>
        public static int targetFrameRate = -1;
        static string s_DataPath;
        static bool s_LanguageSet;
        static SystemLanguage s_Language;

        /// <summary> Defaults to the GAME_DATA_PATH variable, else ~/.match3. </summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    s_DataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    if (string.IsNullOrEmpty(s_DataPath))
                        s_DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".match3");
                }
                return s_DataPath;
            }
            // Unity's persistentDataPath has no setter; this stub's can be assigned.
            set { s_DataPath = value; }
        }

        /// <summary> Defaults from the machine's UI culture. </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                if (!s_LanguageSet)
                {
                    string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                    s_Language = code == "ko" ? SystemLanguage.Korean : code == "ja" ? SystemLanguage.Japanese
                        : code == "zh" ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
                    s_LanguageSet = true;
                }
                return s_Language;
            }
            // Unity's systemLanguage is read-only; this stub lets it be assigned.
            set
            {
                s_Language = value;
                s_LanguageSet = true;
            }
        }

        /// <summary>
        /// Only a flag is raised here for the host to read, while Unity's Quit shuts the player
        /// down.
        /// </summary>
        public static void Quit() { EngineLoop.QuitRequested = true; }
    }

    public static class SystemInfo
    {
        /// <summary> A Guid kept beside the prefs, made on first use. </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "device_id");
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(Application.persistentDataPath);
                    File.WriteAllText(file, Guid.NewGuid().ToString("N"));
                }
                return File.ReadAllText(file).Trim();
            }
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
    }

    public class TextAsset : Object
    {
        string m_Text;

        internal TextAsset(string text)
        {
            m_Text = text;
        }

        public string text { get { return m_Text; } }
    }
}
