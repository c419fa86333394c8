// Stand-in for UnityEngine.Animator: no clips play; it keeps the last state or trigger it was given for a run to read.
namespace UnityEngine
{
    public class Animator : Component
    {
        public string lastPlayed { get; private set; }

        public void SetTrigger(string name)
        {
            lastPlayed = name;
        }

        public void Play(string stateName)
        {
            lastPlayed = stateName;
        }
    }
}
