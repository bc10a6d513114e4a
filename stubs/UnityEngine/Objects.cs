// Stand-in for Unity's UnityEngine objects and components: only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

        // The scripts destroy components only.
        public static void Destroy(Object obj)
        {
            Component component = (Component)obj;
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        /// <summary>
        /// Any string is accepted here, while Unity reports an error for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Activation sends only a first Awake here, while Unity also sends OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) Awaken(transform);
        }

        static void Awaken(Transform t)
        {
            if (!t.gameObject.active) return;
            foreach (Component c in t.gameObject.components.ToArray()) c.Awaken();
            foreach (Transform child in t.children.ToArray()) Awaken(child);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            // Like a scene's serialised fields, public lists and arrays start empty rather than null.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
            components.Add(c);
            if (transform != null && activeInHierarchy) c.Awaken();
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T) return c as T;
            return null;
        }

        public bool CompareTag(string value) { return tag == value; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        internal virtual void Awaken() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started;

        internal override void Awaken()
        {
            if (awoken) return;
            awoken = true;
            Send("Awake");
        }

        // Calls a message method by name, private ones too; an IEnumerator it returns runs as a coroutine.
        internal void Send(string message, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null) return;
            IEnumerator routine = m.Invoke(this, m.GetParameters().Length == 0 ? null : args) as IEnumerator;
            if (routine != null) StartCoroutine(routine);
        }

        /// <summary>
        /// Returns nothing here, while Unity returns a Coroutine. On an inactive object the routine
        /// just does not run, while Unity also logs an error.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        /// <summary>
        /// World position here ignores parent scale, and reparenting leaves localScale unchanged,
        /// while Unity applies parent scale and keeps world scale.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void DetachChildren() { foreach (Transform child in children.ToArray()) child.parent = null; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}
