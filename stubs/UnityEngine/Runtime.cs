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
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary> Kept in persistentDataPath/prefs.json, written on every change. </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Data;
        static string s_File;

        static Dictionary<string, object> Data
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "prefs.json");
                if (s_Data != null && s_File == file)
                    return s_Data;
                s_File = file;
                s_Data = new Dictionary<string, object>();
                if (File.Exists(file))
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.DateParseHandling = DateParseHandling.None;
                    Dictionary<string, object> saved = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file), settings);
                    foreach (KeyValuePair<string, object> kv in saved)
                    {
                        // 파일에서 읽은 정수는 long, 실수는 double 이다
                        if (kv.Value is long)
                            s_Data[kv.Key] = (int)(long)kv.Value;
                        else if (kv.Value is double)
                            s_Data[kv.Key] = (float)(double)kv.Value;
                        else
                            s_Data[kv.Key] = Convert.ToString(kv.Value);
                    }
                }
                return s_Data;
            }
        }

        internal static void Forget() { s_Data = null; }

        static void Set(string key, object value)
        {
            Data[key] = value;
            Save();
        }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Data.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Data.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Data.Clear();
            Save();
        }

        public static void Save()
        {
            Dictionary<string, object> data = Data;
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

        public static Object Load(string path)
        {
            return Make(typeof(Object), Locate(path, typeof(Object)));
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> list = new List<T>();
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir))
                return list.ToArray();
            string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                T asset = Make(typeof(T), file) as T;
                if (asset != null)
                    list.Add(asset);
            }
            return list.ToArray();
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
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (type == typeof(Object))
            {
                if (ext == ".txt" || ext == ".csv" || ext == ".json" || ext == ".bytes" || ext == ".xml")
                    type = typeof(TextAsset);
                else if (ext == ".wav" || ext == ".mp3" || ext == ".ogg")
                    type = typeof(AudioClip);
                else
                    type = typeof(Sprite);
            }
            Object asset;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (ext != ".json")
                    return null;
                asset = ScriptableObject.CreateInstance(type);
                JsonConvert.PopulateObject(File.ReadAllText(file), asset);
            }
            else if (type == typeof(TextAsset))
                asset = new TextAsset(File.ReadAllText(file), File.ReadAllBytes(file));
            else if (type == typeof(AudioClip))
                asset = new AudioClip();
            else if (type == typeof(Sprite))
                asset = new Sprite();
            else
                return null;
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        WindowsPlayer,
        OSXPlayer,
        Android,
        IPhonePlayer,
        WindowsEditor,
        OSXEditor
    }

    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        French,
        German,
        Japanese,
        Korean,
        Spanish,
        Unknown
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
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
            set
            {
                s_Language = value;
                s_LanguageSet = true;
            }
        }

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

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
    }

    public class TextAsset : Object
    {
        string m_Text;
        byte[] m_Bytes;

        public TextAsset(string text) : this(text, System.Text.Encoding.UTF8.GetBytes(text))
        {
        }

        internal TextAsset(string text, byte[] bytes)
        {
            m_Text = text;
            m_Bytes = bytes;
        }

        public string text { get { return m_Text; } }
        public byte[] bytes { get { return m_Bytes; } }
    }
}
