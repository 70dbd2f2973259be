// Stand-in for Unity's PlayerPrefs: the values live in PlayerPrefs.txt in the working folder, so
// that they are kept between runs, as a phone keeps them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string path = "PlayerPrefs.txt";
        private static Dictionary<string, object> saved;

        private static Dictionary<string, object> Saved => saved ??= !File.Exists(path) ? new Dictionary<string, object>() :
            File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(p => p[0], p => p[1] == "int" ? (object)int.Parse(p[2]) : float.Parse(p[2], CultureInfo.InvariantCulture));

        // A missing key, or one of the other type, reads as 0.
        public static int GetInt(string key) => Saved.TryGetValue(key, out object value) && value is int number ? number : 0;
        public static float GetFloat(string key) => Saved.TryGetValue(key, out object value) && value is float number ? number : 0f;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteAll()
        {
            Saved.Clear();
            Save();
        }

        private static void Set(string key, object value)
        {
            Saved[key] = value;
            Save();
        }

        private static void Save() => File.WriteAllLines(path, Saved.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", p.Value)));
    }
}
