// Stand-in for UnityEngine.PlayerPrefs: saved values in memory, written to a file in Application.persistentDataPath when that is set.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            ints.Clear();
            Save();
        }

        internal static void Load()
        {
            string path = FilePath();
            ints = path != null && File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(path))
                : new Dictionary<string, int>();
        }

        static void Save()
        {
            string path = FilePath();
            if (path != null)
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(path, JsonConvert.SerializeObject(ints));
            }
        }

        static string FilePath()
        {
            return Application.persistentDataPath == null ? null : Path.Combine(Application.persistentDataPath, FileName);
        }
    }
}
