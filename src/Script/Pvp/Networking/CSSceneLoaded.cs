/*
 * Outgoing scene_loaded message reporting a scene number, serialized as data holding the scene
 * field.
 */
namespace Mp.Pvp
{
    public class CSSceneLoaded : OSNet.CSMessage
    {
        public int scene;

        public CSSceneLoaded(int scene)
        {
            this.scene = scene;
        }

        public override string GetEvent()
        {
            return "scene_loaded";
        }
    }
}
