// Stand-in for UnityEngine.AsyncOperation: a scene load that EngineLoop advances frame by frame.
namespace UnityEngine
{
    public class AsyncOperation
    {
        internal readonly string sceneName;

        internal AsyncOperation(string sceneName)
        {
            this.sceneName = sceneName;
            allowSceneActivation = true;
        }

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; }
    }
}
