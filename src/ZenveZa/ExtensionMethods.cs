using System;
using System.Collections;
using UnityEngine;

namespace ZenveZa
{
    public static class ExtensionMethods
    {
        public static Coroutine Delay(this MonoBehaviour mono, float timeSec, Action action, bool ignoreTimeScale = false)
        {
            return mono.StartCoroutine(WaitToDo(timeSec, action, ignoreTimeScale));
        }

        static IEnumerator WaitToDo(float timeSec, Action action, bool ignoreTimeScale)
        {
            if (ignoreTimeScale)
            {
                yield return new WaitForSecondsRealtime(timeSec);
            }
            else
            {
                yield return new WaitForSeconds(timeSec);
            }
            action();
        }
    }
}
