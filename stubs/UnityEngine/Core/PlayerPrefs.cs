// Stand-in for the Unity engine: PlayerPrefs, kept in the file PlayerPrefs.txt under the data root.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_values;
        static string s_loadedFrom;

        static string FilePath => EngineHost.DataRoot == null ? null : Path.Combine(EngineHost.DataRoot, "PlayerPrefs.txt");

        // One line a key: type letter (i, f, s), tab, key, tab, value; \ escapes tab, newline and itself.
        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (s_values != null && s_loadedFrom == path) return s_values;
                s_values = new Dictionary<string, object>();
                s_loadedFrom = path;
                if (path != null && File.Exists(path))
                    foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string key = Unescape(parts[1]), v = Unescape(parts[2]);
                        s_values[key] = parts[0] switch
                        {
                            "i" => int.Parse(v, CultureInfo.InvariantCulture),
                            "f" => float.Parse(v, CultureInfo.InvariantCulture),
                            _ => (object)v,
                        };
                    }
                return s_values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        /// <summary>
        /// Each setter and DeleteKey rewrites the whole file through Save at once in this stub,
        /// unlike Unity, which keeps changes in memory until Save is called or the application
        /// quits; when DataRoot is null, Save writes nothing and the values stay in memory only.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }

        public static void Save()
        {
            string path = FilePath;
            if (path == null) return;
            StringBuilder sb = new StringBuilder();
            foreach (var kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : (string)kv.Value;
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
