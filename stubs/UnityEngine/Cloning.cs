// Stand-in for Unity's Instantiate: clones a GameObject tree, copies the serialized fields of its components and points references into the tree at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloning
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, Vector3? position = null, Quaternion? rotation = null)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, Object> clones = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, null, clones);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, Object> pair in clones)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, clones);
                }
            }
            clone.transform.SetParent(parent, false);
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
                clone.transform.rotation = rotation.Value;
            }
            if (source.isPrefab || source.activeSelf)
            {
                clone.SetActive(true);
            }
            return clones[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, Object> clones)
        {
            GameObject clone = new GameObject(source.name);
            if (parent == null)
            {
                clone.SetActive(false);
            }
            else
            {
                clone.transform.SetParent(parent, false);
                clone.SetActive(source.activeSelf);
            }
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            clone.tag = source.tag;
            clone.layer = source.layer;
            clones[source] = clone;
            clones[source.transform] = clone.transform;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    clones[component] = clone.AddComponent(component.GetType());
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, clone.transform, clones);
            }
            return clone;
        }

        static void CopyFields(object source, object target, Dictionary<object, Object> clones)
        {
            for (Type type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(Fields))
                {
                    bool serialized = field.IsPublic ? !field.IsDefined(typeof(NonSerializedAttribute), false) : field.IsDefined(typeof(SerializeField), false);
                    if (serialized && !field.IsInitOnly && IsSerializable(field.FieldType))
                    {
                        field.SetValue(target, CloneValue(field.GetValue(source), clones));
                    }
                }
            }
        }

        static bool IsSerializable(Type type)
        {
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.IsArray)
            {
                return IsSerializable(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                return type.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(type.GetGenericArguments()[0]);
            }
            // Any struct passes here, but Unity copies a custom struct field only if the struct is
            // marked [Serializable].
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly);
        }

        static object CloneValue(object value, Dictionary<object, Object> clones)
        {
            // Unity's serializer has no null for a field of a plain [Serializable] class and gives
            // the clone a new instance. Here such a field stays null.
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object)
            {
                Object clone;
                return clones.TryGetValue(value, out clone) ? clone : value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), clones), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CloneValue(item, clones));
                }
                return copy;
            }
            object plain = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, plain, clones);
            return plain;
        }
    }
}
