// A plain stand-in for Unity's engine: objects, components and transforms, only what the game's
// scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }

        /// <summary>
        /// Copies the object with its children and components, fields and all; references inside
        /// the copy point at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            foreach (GameObject o in original.Family())
            {
                var copy = (GameObject)o.MemberwiseClone();
                copy.components = o.components.Select(c => (Component)c.MemberwiseClone()).ToList();
                foreach (var (from, to) in o.components.Zip(copy.components))
                    copies[from] = to;
                copies[o] = copy;
                Engine.Objects.Add(copy);
            }
            foreach (Object copy in copies.Values)
                for (Type t = copy.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(copy);
                        if (value is Object o && copies.TryGetValue(o, out Object inCopy))
                            f.SetValue(copy, inCopy);
                        else if (value is Array array)
                            f.SetValue(copy, array.Clone());
                    }
            var root = (GameObject)copies[original];
            root.name += "(Clone)";
            return root;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool activeSelf = true;
        public List<Component> components { get; internal set; } = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            activeSelf = value;
        }
        /// <summary>A Transform added (a RectTransform) takes the place of the object's transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform t && components.Count > 0)
                components[0] = t;
            else
                components.Add(component);
            return component;
        }
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponentInParent(Type type) => GetComponent(type) ?? transform.parent?.gameObject.GetComponentInParent(type);
        /// <summary>
        /// This also searches inactive children, unlike Unity's default, which skips components on
        /// inactive objects.
        /// </summary>
        public Component GetComponentInChildren(Type type) => GetComponent(type) ?? Children().Select(o => o.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
        List<GameObject> Children() => Engine.Objects.Where(o => o.transform.parent == transform).ToList();
        internal List<GameObject> Family() => Children().SelectMany(o => o.Family()).Prepend(this).ToList();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>The engine calls Start, Update and the trigger methods by name.</summary>
    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>Keeps its offset from its parent: a child moves with it.</summary>
    public class Transform : Component
    {
        public Transform parent;
        Vector3 offset;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// This is a plain field that never combines with a parent's rotation, unlike Unity's
        /// world-space eulerAngles.
        /// </summary>
        public Vector3 eulerAngles;
        public Vector3 position
        {
            // Only the parent's position is added here, and its rotation and scale are ignored. In
            // Unity, a child's world position also turns and scales with its parent.
            get => parent == null ? offset : parent.position + offset;
            set => offset = parent == null ? value : value - parent.position;
        }
    }

    public class RectTransform : Transform
    {
    }
}
