// Stand-in of the Unity engine (not Unity itself): its object model, GameObject, Component,
// Transform and MonoBehaviour, with lifecycle messages called by name and coroutines, as far as
// the game's scripts and the console host use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Here destruction happens at once, and a component takes its whole GameObject with
            // it; Unity defers destruction to the end of the frame and removes only that
            // component.
            Engine.Destroy(obj as GameObject ?? ((Component)obj).gameObject);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj as GameObject ?? ((Component)obj).gameObject).kept = true;
        }

        /// <summary>The components of the given type on active objects, in creation order.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!Engine.loading)
            {
                Engine.Refresh(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Adding a component sends no Awake or OnEnable here; Unity sends them at once on an
            // active object.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;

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

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            // Only a direct child with that exact name is found here; Unity's Find also follows
            // paths split by slashes.
            return children.Find(c => c.gameObject.name == name);
        }
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public IEnumerator enumerator;
            public Func<bool> ready;
        }

        readonly List<Routine> routines = new List<Routine>();
        internal bool live, awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { enumerator = routine };
            routines.Add(r);
            Step(r);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            routines.RemoveAll(r => r.enumerator == routine);
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        internal void StepCoroutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && r.ready())
                {
                    Step(r);
                }
            }
        }

        void Step(Routine r)
        {
            if (!r.enumerator.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            object current = r.enumerator.Current;
            if (current is AsyncOperation operation)
            {
                r.ready = () => operation.isDone;
            }
            else if (current is WaitForSeconds wait)
            {
                float until = Time.time + wait.seconds;
                r.ready = () => Time.time >= until;
            }
            else
            {
                int frame = Time.frameCount;
                r.ready = () => Time.frameCount > frame;
            }
        }
    }
}
