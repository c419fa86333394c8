// Stand-in for UnityEngine.PlayerPrefs: saved values in memory, written to a file in Application.persistentDataPath when that is set.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";
        static Store store = new Store();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return store.ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            store.ints[key] = value;
            // Each set writes the whole store to the file at once. Unity keeps changes in memory
            // until PlayerPrefs.Save or a normal quit.
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return store.strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            store.strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            store = new Store();
            Save();
        }

        internal static void Load()
        {
            string path = FilePath();
            store = path != null && File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) : new Store();
        }

        static void Save()
        {
            string path = FilePath();
            if (path != null)
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(path, JsonConvert.SerializeObject(store));
            }
        }

        sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static string FilePath()
        {
            return Application.persistentDataPath == null ? null : Path.Combine(Application.persistentDataPath, FileName);
        }
    }
}
