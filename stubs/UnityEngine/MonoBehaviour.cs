// Stand-in for UnityEngine.MonoBehaviour and Coroutine: a script whose lifecycle methods EngineLoop finds by name, its coroutines and its delayed Invoke calls.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        internal bool enabledCalled;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    EngineLoop.EnabledChanged(this);
                }
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            EngineLoop.Step(this, coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            return StartCoroutine((IEnumerator)method.Invoke(this, arguments));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            coroutines.RemoveAll(coroutine => coroutine.routine == routine);
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        /// <summary>
        /// Invoke runs as a coroutine here, so StopAllCoroutines cancels it, whereas in Unity it
        /// leaves pending Invoke calls alone and only CancelInvoke stops them.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            StartCoroutine(InvokeAfter(methodName, time));
        }

        IEnumerator InvokeAfter(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }
    }

    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal YieldInstruction waiting;
        internal int steppedFrame;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }
}
