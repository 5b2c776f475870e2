// Stand-in for UnityEngine.PlayerPrefs: the keys live in memory; Save writes them to
// PlayerPrefs.txt in the working folder, which is read back at the next start.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> keys = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        /// <summary>
        /// A key saved with SetFloat makes GetInt throw here; Unity returns the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) =>
            keys.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => keys[key] = value.ToString(CultureInfo.InvariantCulture);
        public static float GetFloat(string key, float defaultValue = 0) =>
            keys.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetFloat(string key, float value) => keys[key] = value.ToString(CultureInfo.InvariantCulture);
        public static bool HasKey(string key) => keys.ContainsKey(key);
        public static void DeleteAll() => keys.Clear();
        public static void Save() => File.WriteAllLines(file, keys.Select(p => p.Key + "=" + p.Value));
    }
}
