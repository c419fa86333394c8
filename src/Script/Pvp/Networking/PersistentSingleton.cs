/*
 * The first Awake claims _instance and survives scene loads; later copies destroy their
 * GameObject, but Destroy is deferred, so subclass Awake code still runs in them.
 */
using UnityEngine;
using ZenveZa;

namespace DorleNoGame.Tools
{
    public class PersistentSingleton<T> : Singleton<T> where T : Component
    {
        protected virtual void Awake()
        {
            if (_instance == null)
            {
                _instance = this as T;
                DontDestroyOnLoad(gameObject);
            }
            else if (this != _instance)
            {
                Destroy(gameObject);
            }
        }
    }
}
