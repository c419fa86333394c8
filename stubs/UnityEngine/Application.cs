// Stand-in for UnityEngine.Application: the data folder that the host or a test sets.
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get; internal set; }
    }
}
