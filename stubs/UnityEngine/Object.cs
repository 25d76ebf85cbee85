// Stand-in for the Unity engine: objects, components and their life cycle, in plain form, so that
// the game's scripts run on .NET. Only what src/, the example program and the tests call is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).keptOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool destroyed;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool Kept => transform.parent == null ? keptOnLoad : transform.parent.gameObject.Kept;

        public static GameObject Find(string name) => Engine.objects.Find(go => go.name == name && go.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }

        /// <summary>
        /// A Transform added here (a RectTransform) takes the place of the object's transform.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            Engine.FillDefaults(component, 0);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default;
        }

        public T[] GetComponents<T>() => components.FindAll(component => component is T).ConvertAll(component => (T)(object)component).ToArray();

        /// <summary>
        /// Unity by default reports an error when no component has the method; in this stub nothing
        /// happens.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
                (component as MonoBehaviour)?.Send(methodName);
        }

        /// <summary>
        /// Unity's ToString gives the name and type; this stub joins the name with each component's
        /// summary, or gives an empty string when no component has one.
        /// </summary>
        public override string ToString()
        {
            List<string> parts = components.ConvertAll(component => component.ToString()).FindAll(text => text != "");
            return parts.Count == 0 ? "" : name + ": " + string.Join("; ", parts);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public override string ToString() => "";
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        /// <summary>
        /// Translation only: the world position is the sum of the local positions up the hierarchy.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

        public Transform parent
        {
            get => parentTransform;
            // Unity's parent setter keeps the world position and changes the local one; this stub
            // keeps localPosition as it was.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Unlike Unity, this stub only subtracts the world position, so rotation and localScale
        /// play no part.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 point) => point - position;

        public override string ToString() => (localPosition == new Vector3(0, 0, 0) ? "" : "at " + localPosition)
            + (localScale == new Vector3(1, 1, 1) ? "" : " scale " + localScale);
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                Engine.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, running, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Calls the named method without arguments, public or not, as the engine sends its messages.
        /// </summary>
        internal void Send(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            coroutine.Resume();
            if (!coroutine.done)
                coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines() => coroutines.Clear();

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public bool IsInvoking(string methodName) => Engine.invokes.Exists(call => call.target == this && call.method == methodName);
    }

    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal bool done;

        internal Coroutine(IEnumerator routine) => this.routine = routine;

        internal bool Waiting => routine.Current is Coroutine { done: false };

        /// <summary>
        /// Runs to the next yield; a coroutine that it yields and that has already ended is passed at once.
        /// </summary>
        internal void Resume()
        {
            do done = !routine.MoveNext();
            while (!done && routine.Current is Coroutine { done: true });
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }
}
