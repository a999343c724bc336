// Stand-in for UnityEngine.PlayerPrefs (Unity engine): keys kept in the text file FilePath, a line "key<TAB>type+value" each,
// with \ tab and newlines escaped. Read on first use after the path is set; written on every change and on Save().
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, string> keys;
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        public static string FilePath { get => path; set { path = value; keys = null; } }

        static Dictionary<string, string> Keys
        {
            get
            {
                if (keys != null) return keys;
                keys = new Dictionary<string, string>();
                if (File.Exists(path))
                    foreach (string l in File.ReadAllLines(path))
                    {
                        int i = l.IndexOf('\t');
                        if (i > 0) keys[Unescape(l.Substring(0, i))] = Unescape(l.Substring(i + 1));
                    }
                return keys;
            }
        }

        static string Get(string key, char type) => Keys.TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null;
        /// <summary>
        /// Every Set writes the file at once in this stub, where Unity keeps changes in memory
        /// until Save or application quit.
        /// </summary>
        static void Set(string key, char type, string value) { Keys[key] = type + value; Save(); }

        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, inv); }
        public static float GetFloat(string key, float defaultValue = 0f) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, inv); }
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(inv));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", inv));

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Keys) sb.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
            File.WriteAllText(path, sb.ToString());
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                sb.Append(s[i] != '\\' || i + 1 == s.Length ? s[i] : "\\\t\n\r"["\\tnr".IndexOf(s[++i])]);
            return sb.ToString();
        }
    }
}
