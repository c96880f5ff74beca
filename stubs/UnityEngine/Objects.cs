// Stand-in for the Unity engine's scene objects and components (UnityEngine.Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform and the plain components the scripts use).
// Unity itself is not rebuilt: these hold the state the scripts read and write, and Host sends
// them their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones the object with copies of its components, placed under and at the parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.ResetMessages();
                copy.components.Add(clone);
            }
            copy.transform.parent = parent;
            copy.transform.position = parent.position;
            copy.transform.rotation = parent.rotation;
            return copy;
        }

        /// <summary>Takes a GameObject out of the scene.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) Host.Objects.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Host.Objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method, private ones included, on each behaviour of an active object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!Host.IsLive(this)) return;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Host.Call(behaviour, methodName, value);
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

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<(IEnumerator routine, float wait)> coroutines = new List<(IEnumerator, float)>();

        internal void ResetMessages()
        {
            awoken = started = false;
            coroutines = new List<(IEnumerator, float)>();
        }

        /// <summary>Runs the routine to its first yield at once; Host steps it on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Advance(routine);
            return new Coroutine();
        }

        public void StopAllCoroutines() { coroutines.Clear(); }

        internal void Advance(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((routine, routine.Current is WaitForSeconds wait ? wait.seconds : 0));
            }
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Transform parent;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
