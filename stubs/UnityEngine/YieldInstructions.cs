// Stand-in for Unity's yield instructions: what a coroutine waits for before EngineLoop resumes it.
namespace UnityEngine
{
    public abstract class YieldInstruction
    {
        internal abstract void Begin();

        internal abstract bool KeepWaiting();
    }

    public class WaitForSeconds : YieldInstruction
    {
        readonly float seconds;
        float until;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }

        internal virtual float Now()
        {
            return Time.time;
        }

        internal override void Begin()
        {
            until = Now() + seconds;
        }

        internal override bool KeepWaiting()
        {
            return Now() < until;
        }
    }

    /// <summary>
    /// Unlike Unity, where WaitForSecondsRealtime derives from CustomYieldInstruction, this stub
    /// makes it a WaitForSeconds.
    /// </summary>
    public sealed class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds)
        {
        }

        internal override float Now()
        {
            return Time.realtimeSinceStartup;
        }
    }
}
