// Stand-in for UnityEngine.Resources and ScriptableObject: a data asset is read from Resources/<path>.json in the output, JSON into its class.
using System;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(file)) : null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation(null) { progress = 1f };
        }
    }
}
