// A stand-in for the Unity engine, not the engine: objects, components, scripts and transforms, with
// Unity's null semantics (a destroyed object equals null).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        // A deep copy in the active scene, named "prefab(Clone)".
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here: any other Object makes the cast null and the
            // call throws, whereas Unity also clones components and assets.
            GameObject copy = (original as GameObject).copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            return copy as T;
        }

        // Removed with its children at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj)
            {
                // The cast throws for a component, while Unity's Destroy also removes a single
                // component or asset.
                runtime.destroying.Add((GameObject)obj);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        internal List<Component> components = new List<Component>();

        // A new object stands in the active scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            runtime.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Nothing runs on the new component here, whereas Unity runs a new script's Awake
            // before AddComponent returns on an active object.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Itself first, then its parents.
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        // Only objects of the active scene are found.
        public static GameObject Find(string name)
        {
            return runtime.scene.Find(g => g.name == name);
        }

        internal GameObject copy(Transform parent)
        {
            GameObject copy = (GameObject)MemberwiseClone();
            copy.components = new List<Component>();
            foreach (Component component in components)
            {
                Component c = component.copy();
                c.gameObject = copy;
                copy.components.Add(c);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.children = new List<Transform>();
            copy.transform.parent = parent;
            runtime.scene.Add(copy);
            foreach (Transform child in transform.children)
            {
                child.gameObject.copy(copy.transform);
            }
            return copy;
        }

        internal void kill()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            runtime.scene.Remove(this);
            transform.children.ForEach(c => c.gameObject.kill());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        internal virtual Component copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            runtime.later(this, time, methodName, null);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)runtime.send(this, methodName));
        }

        // Runs at once to its first yield, as in Unity.
        public void StartCoroutine(IEnumerator routine)
        {
            runtime.resume(this, routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // World space: a child in front of a parent turned 180° about y stands behind it.
        public Vector3 position
        {
            get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
            set
            {
                Quaternion r = parent ? parent.rotation : Quaternion.identity;
                localPosition = new Quaternion(-r.x, -r.y, -r.z, r.w) * (value - (parent ? parent.position : new Vector3()));
            }
        }

        public Quaternion rotation
        {
            get { return parent ? parent.rotation * localRotation : localRotation; }
        }
    }
}
