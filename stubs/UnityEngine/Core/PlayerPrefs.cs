// Stand-in for Unity's PlayerPrefs: a JSON file in Application.persistentDataPath, read when the folder changes, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Values are stored as "i:" or "s:" followed by the value, so a key keeps its type.
        private static Dictionary<string, string> sValues;
        private static string sFolder;

        private static string FilePath => Path.Combine(sFolder, "PlayerPrefs.json");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (sValues == null || sFolder != Application.persistentDataPath)
                {
                    sFolder = Application.persistentDataPath;
                    sValues = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return sValues;
            }
        }

        internal static void Reload() { sValues = null; }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            Get(key, "i:") is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;

        public static string GetString(string key, string defaultValue) => Get(key, "s:") ?? defaultValue;

        public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s:" + value);

        public static void Save()
        {
            string json = JsonSerializer.Serialize(Values);
            File.WriteAllText(FilePath, json);
        }

        private static string Get(string key, string type) =>
            Values.TryGetValue(key, out string v) && v.StartsWith(type) ? v.Substring(2) : null;

        private static void Set(string key, string value)
        {
            // Each SetInt or SetString rewrites the file at once; Unity keeps changes in memory
            // until Save or quit.
            Values[key] = value;
            Save();
        }
    }
}
