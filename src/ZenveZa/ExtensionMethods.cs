/*
 * Coroutine helpers on any MonoBehaviour that run an action after a delay, or a set number of
 * times at an interval, on scaled or real time.
 */
using System;
using System.Collections;
using UnityEngine;

namespace ZenveZa
{
    public static class ExtensionMethods
    {
        public static Coroutine Delay(this MonoBehaviour mono, float timeSec, Action action, bool ignoreTimeScale = false)
        {
            // Unity cannot start coroutines on an inactive object, so the action is dropped and
            // null is returned.
            if (!mono.gameObject.activeInHierarchy)
            {
                return null;
            }
            // A zero or negative delay runs the action at once, inside this call.
            if (timeSec <= 0f)
            {
                action();
                return null;
            }
            return mono.StartCoroutine(WaitToDo(timeSec, action, ignoreTimeScale));
        }

        public static Coroutine DoActionEveryTime(this MonoBehaviour mono, float timeSec, int count, Action action, bool doNow = true, bool ignoreTimeScale = false)
        {
            return mono.StartCoroutine(DoEveryTime(timeSec, count, action, doNow, ignoreTimeScale));
        }

        static IEnumerator WaitToDo(float timeSec, Action action, bool ignoreTimeScale)
        {
            yield return Wait(timeSec, ignoreTimeScale);
            action();
        }

        static IEnumerator DoEveryTime(float timeSec, int count, Action action, bool doNow, bool ignoreTimeScale)
        {
            for (int i = 0; i < count; i++)
            {
                // With doNow, the first call comes at once. For example, count 3 at 1 s gives
                // calls at 0, 1 and 2 s; without doNow they come at 1, 2 and 3 s.
                if (i > 0 || !doNow)
                {
                    yield return Wait(timeSec, ignoreTimeScale);
                }
                action();
            }
        }

        static YieldInstruction Wait(float timeSec, bool ignoreTimeScale)
        {
            return ignoreTimeScale ? new WaitForSecondsRealtime(timeSec) : new WaitForSeconds(timeSec);
        }
    }
}
