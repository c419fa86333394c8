/*
 * A lazy global instance: Instance returns the cached one, else finds one in the scene, else
 * creates a new GameObject named after T and adds it there.
 */
using UnityEngine;

namespace ZenveZa
{
    public class Singleton<T> : MonoBehaviour where T : Component
    {
        protected static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        GameObject obj = new GameObject(typeof(T).Name);
                        _instance = obj.AddComponent<T>();
                    }
                }

                return _instance;
            }
        }
    }
}
