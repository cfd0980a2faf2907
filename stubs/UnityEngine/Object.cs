// A plain stand-in for the Unity engine: its objects, components and scripts, only as far as
// the game's scripts and the host driver use them.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool alive => true;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.alive, bNull = b is null || !b.alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override string ToString() => name;

        /// <summary>
        /// Only a GameObject is removed, and at once; a component passed here stays, whereas Unity
        /// removes it and defers either removal to the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.destroyed = true;
                Engine.objects.Remove(go);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject original works here; any other gives a null source and a
            // NullReferenceException, whereas Unity also clones components.
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            var from = source.GetComponents<Component>();
            copy.components.Clear();
            foreach (var c in from)
            {
                // A shallow copy, so arrays and other reference fields are shared with the
                // original, whereas Unity copies serialized arrays.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            // Fields that pointed at the original or its components point at the copy's own.
            foreach (var c in copy.components)
            {
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value = f.GetValue(c);
                    int i = Array.IndexOf(from, value);
                    if (value == (object)source)
                        f.SetValue(c, copy);
                    else if (i >= 0)
                        f.SetValue(c, copy.components[i]);
                }
            }
            Engine.Wake();
            return copy as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var transform = (copy as GameObject).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly System.Collections.Generic.List<Component> components = new();
        internal bool destroyed, keep;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool alive => !destroyed;
        public GameObject gameObject => this;
        public Transform transform => destroyed ? throw new InvalidOperationException(name + " has been destroyed") : GetComponent<Transform>();
        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in GetComponents<MonoBehaviour>())
                received |= Engine.Call(behaviour, methodName, value);
            if (!received)
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.active && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool alive => gameObject.alive;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, routine = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Rotate(Vector3 eulers)
        {
            rotation.eulerAngles = rotation.eulerAngles + eulers;
        }

        public void Rotate(Vector3 axis, float angle)
        {
            Rotate(axis * (angle / axis.magnitude));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored and nothing is added, whereas Unity adds the required component
        /// along with the script.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }
}
