// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): plain objects that let the game's scripts run without the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            // With a delay of zero or less the object is removed at once, inside this call, unlike
            // Unity, which always holds destruction until the current Update loop has ended.
            if (t > 0f)
                Engine.Start(null, Engine.After(t, () => Destroy(obj)));
            else if (obj)
                obj.Remove();
        }

        public static void DestroyObject(Object obj) => Destroy(obj);

        internal virtual void Remove() => destroyed = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (!value)
                Engine.Prune();
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
                Engine.scripts.Add(script);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method on every script of this object, private ones too.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                received |= Engine.Call(script, methodName, value);
            if (!received)
                Debug.Log("error: SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// A tag that no object carries gives null here, even one never defined, unlike Unity,
        /// which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        internal void Drop(Component component)
        {
            components.Remove(component);
            Engine.scripts.Remove(component as MonoBehaviour);
        }

        internal override void Remove()
        {
            foreach (Transform child in transform.Cast<Transform>().ToArray())
                child.gameObject.Remove();
            foreach (Component component in components)
                component.destroyed = true;
            destroyed = true;
            transform.parent = null;
            Engine.objects.Remove(this);
            Engine.scripts.RemoveAll(s => s.gameObject == this);
            Engine.Prune();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// A Transform takes this path too and is dropped like any other component, unlike Unity,
        /// which refuses to destroy a Transform and logs an error.
        /// </summary>
        internal override void Remove()
        {
            destroyed = true;
            gameObject.Drop(this);
            Engine.Prune();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);

        public void Invoke(string methodName, float time) =>
            Engine.Start(this, Engine.After(time, () => Engine.Call(this, methodName)));

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>World position and rotation only: a parent groups its children, it does not move them.</summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray())
                child.parent = null;
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }
}
