// Stand-in for UnityEngine.PlayerPrefs: string preferences kept in a JSON file beside the player's data.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly object Lock = new object();
        private static Dictionary<string, string> _values;

        /// <summary>
        /// In this stub, preferences live in a JSON file in the folder of
        /// Application.consoleLogPath. Unity keeps them in the platform's own store, such as the
        /// registry on Windows.
        /// </summary>
        private static string FilePath => Path.Combine(Path.GetDirectoryName(Application.consoleLogPath), "playerprefs.json");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>()
                        : new Dictionary<string, string>();
                    Application.quitting += Save;
                }
                return _values;
            }
        }

        public static string GetString(string key) => GetString(key, "");

        public static string GetString(string key, string defaultValue)
        {
            lock (Lock)
            {
                return Values.TryGetValue(key, out var value) ? value : defaultValue;
            }
        }

        public static void SetString(string key, string value)
        {
            lock (Lock)
            {
                Values[key] = value ?? "";
            }
        }

        public static bool HasKey(string key)
        {
            lock (Lock)
            {
                return Values.ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (Lock)
            {
                Values.Remove(key);
            }
        }

        public static void Save()
        {
            lock (Lock)
            {
                if (_values == null)
                {
                    return;
                }
                var temp = FilePath + ".tmp";
                File.WriteAllText(temp, JsonSerializer.Serialize(_values));
                File.Move(temp, FilePath, true);
            }
        }
    }
}
