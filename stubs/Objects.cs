// Stand-in for the Unity engine (UnityEngine): the objects, components and messages that src/ uses.
// Not Unity itself: no physics, no renderer, no audio; Engine.cs runs the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null)
            {
                return (a is null || a.destroyed) && (b is null || b.destroyed);
            }
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies a prefab or scene object into the scene: each component new of its type, with the
        /// original's public values, strings and engine references, then Awake.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { [original] = copy };
            foreach (Component c in original.components)
            {
                map[c] = c is Transform ? copy.transform : copy.Add((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (Component c in original.components)
            {
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = f.GetValue(c);
                    if (value is ValueType || value is string || value is Object)
                    {
                        f.SetValue(map[c], value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake();
            return copy;
        }

        /// <summary>
        /// Takes a game object out of the scene at once; null or an already destroyed one is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g && g != null)
            {
                Engine.objects.Remove(g);
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        /// <summary>
        /// Active scene objects' components (or the objects themselves) of type T, oldest first.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeSelf)
                .SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
        }
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>
        /// A new object in the scene, as in Unity; Engine.Prefab makes one outside it.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && Engine.objects.Contains(this))
            {
                Engine.fresh.Add(b);
            }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Calls the named method, private or inherited, on each behaviour that has it.
        /// </summary>
        public void SendMessage(string method_name, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                b.Call(method_name, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Rotations here are always the identity, so local space is world space.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method_name, params object[] args)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null && m.GetParameters().Length == args.Length)
                {
                    m.Invoke(this, args);
                    return;
                }
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Transform transform;
    }
}
