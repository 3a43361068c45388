// Part of the stand-in for the Unity engine: PlayerPrefs (a file), Application, Screen, SleepTimeout, Handheld and inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Values kept in memory and written to {Application.persistentDataPath}/PlayerPrefs.txt on every
    /// change (one "type\tkey\tvalue" line each); the file is read again when the folder changes or after PlayerLoop.Reset().
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, (char type, string value)> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, (char type, string value)> Data
        {
            get
            {
                string path = FilePath;
                if (values != null && loadedFrom == path) return values;
                values = new Dictionary<string, (char type, string value)>();
                loadedFrom = path;
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length == 3 && parts[0].Length == 1) values[Unescape(parts[1])] = (parts[0][0], Unescape(parts[2]));
                    }
                return values;
            }
        }

        internal static void Unload() { values = null; loadedFrom = null; }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Every Set writes the whole file at once, while Unity keeps changes in memory until Save
        /// is called or the application quits.
        /// </summary>
        static void Set(string key, char type, string value) { Data[key] = (type, value); Save(); }
        static bool TryGet(string key, char type, out string value)
        {
            value = null;
            if (key == null || !Data.TryGetValue(key, out var v) || v.type != type) return false;
            value = v.value;
            return true;
        }

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static int GetInt(string key, int defaultValue = 0) => TryGet(key, 'i', out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static string GetString(string key, string defaultValue = "") => TryGet(key, 's', out var v) ? v : defaultValue;
        public static bool HasKey(string key) => key != null && Data.ContainsKey(key);

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Data) sb.Append(kv.Value.type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            string tmp = loadedFrom + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            File.Move(tmp, loadedFrom, true);
        }
    }

    public static class Application
    {
        /// <summary>The folder of PlayerPrefs and saved files: the environment variable UNITY_PERSISTENT_DATA_PATH if set,
        /// else "TileGame" under the user's local application data folder (or ./SaveData when there is none).</summary>
        public static string persistentDataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (!string.IsNullOrEmpty(env)) return env;
                string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return string.IsNullOrEmpty(local) ? Path.Combine(Directory.GetCurrentDirectory(), "SaveData") : Path.Combine(local, "TileGame");
            }
        }
        /// <summary>
        /// Only prints the address to the console; Unity opens it in the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Screen
    {
        /// <summary>Settable by the host: the screen size in pixels.</summary>
        public static int width { get; set; } = 1080;
        /// <summary>
        /// In Unity, width and height are read-only and report the real window size; here they are
        /// plain values that start at 1080 by 1920.
        /// </summary>
        public static int height { get; set; } = 1920;
        /// <summary>
        /// Storing a value here changes nothing else, while in Unity it controls whether the
        /// device's screen dims.
        /// </summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Handheld
    {
        /// <summary>The device has no motor here: does nothing.</summary>
        public static void Vibrate() { }
    }

    // ---- inspector attributes ----
    public class PropertyAttribute : Attribute { }
    /// <summary>
    /// The header text is ignored here; Unity's HeaderAttribute keeps it in a public header field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// There are no constructors that take the required types, as Unity's has, so the types can
        /// only be given by field name.
        /// </summary>
        public Type m_Type0, m_Type1, m_Type2;
    }
}
