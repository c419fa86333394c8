/*
 * A singleton that claims the instance in Awake, replacing any earlier one.
 */
using UnityEngine;

namespace ZenveZa
{
    public class SgkSingleton<T> : Singleton<T> where T : Component
    {
        protected virtual void Awake()
        {
            _instance = this as T;
        }
    }
}
