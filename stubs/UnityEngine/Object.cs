// Stand-in for Unity's UnityEngine, not Unity: objects, components and behaviours, and the
// messages the host sends them. The scene is a plain list; nothing here draws or simulates.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Removes the object and its children from the scene at once, and the cast means only
        /// GameObjects can be passed. Unity also destroys components and delays destruction until
        /// after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>() where T : Component
        {
            T found = GetComponent<T>();
            if (found == null && transform.parent != null) found = transform.parent.GetComponentInParent<T>();
            return found;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null) found = child.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static List<(MonoBehaviour owner, IEnumerator routine, int frame, string name)> coroutines = new List<(MonoBehaviour, IEnumerator, int, string)>();
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)Call(methodName, null);
            if (routine.MoveNext()) coroutines.Add((this, routine, Time.frameCount, methodName));
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.RemoveAll(coroutine => coroutine.owner == this && coroutine.name == methodName);
        }

        internal object Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // calls the method of that name on each behaviour of a live object
        public void SendMessage(string methodName, object value = null)
        {
            if (!scene.Contains(this)) return;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }

        internal void Remove()
        {
            scene.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Remove();
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            // Setting null throws here, while Unity accepts it, and the old parent keeps the child
            // in its list, unlike Unity.
            set { parentTransform = value; value.children.Add(this); }
        }

        // turns about z, then x, then y, by the angles in degrees
        public void Rotate(Vector3 eulers)
        {
            rotation = Multiply(rotation, Multiply(Axis(eulers.y, 0, 1, 0), Multiply(Axis(eulers.x, 1, 0, 0), Axis(eulers.z, 0, 0, 1))));
        }

        private static Quaternion Axis(float degrees, float x, float y, float z)
        {
            float half = degrees * (float)System.Math.PI / 360;
            float sin = (float)System.Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)System.Math.Cos(half));
        }

        private static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }
}
