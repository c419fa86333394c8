// Stand-in for UnityEngine.Component: what is attached to a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string name
        {
            get { return gameObject.name; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>() where T : class
        {
            // Inactive parents are searched too here, while Unity's GetComponentInParent skips
            // components on inactive objects unless told to include them.
            for (Transform parent = transform; parent != null; parent = parent.parent)
            {
                T found = parent.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// A message that no component answers is silently ignored here, while Unity's SendMessage
        /// logs an error by default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            EngineLoop.SendMessage(gameObject, methodName, null);
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform transform, List<T> found) where T : class
        {
            if (!transform.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in transform.gameObject.components)
            {
                if (component is T)
                {
                    found.Add(component as T);
                }
            }
            foreach (Transform child in transform.children)
            {
                Collect(child, found);
            }
        }
    }
}
