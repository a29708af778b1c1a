// Stand-in for the Unity engine's objects and components: game objects hold components, a
// transform and its children; the engine loop drives their MonoBehaviours.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// There are no scene loads here, so there is nothing to keep.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null);
        }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject() : this("GameObject")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; private set; }

        /// <summary>
        /// Attaches a new component and calls its Awake, as the engine does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            if(component is MonoBehaviour)
            {
                EngineLoop.Attach((MonoBehaviour)(object)component);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach(Component component in components)
            {
                if(component is T)
                {
                    return component as T;
                }
            }
            return null;
        }

        /// <summary>
        /// The components of this object first, then those of its children, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found) where T : class
        {
            foreach(Component component in components)
            {
                if(component is T)
                {
                    found.Add(component as T);
                }
            }
            foreach(Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        /// <summary>
        /// The Rigidbody on the same object, or null.
        /// </summary>
        public Rigidbody rigidbody
        {
            get { return gameObject.GetComponent<Rigidbody>(); }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once; the engine loop runs the rest.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(routine);
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 angles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if(parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if(value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        /// <summary>
        /// Read back in [0, 360), as the engine does.
        /// </summary>
        public Vector3 localEulerAngles
        {
            get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); }
            set { angles = value; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            angles = new Vector3(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);
        }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0f ? angle + 360f : angle;
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
    }
}
