// Stand-in of the Unity engine (not Unity itself): the player loop that the console host drives.
// Awake and OnEnable run when an object becomes active in the hierarchy, OnDisable when it stops
// being so (its coroutines end), Start once before the first Update, coroutines after Update.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>True while a scene is built: no messages are sent until it is whole.</summary>
        internal static bool loading;

        /// <summary>Runs one frame of the given unscaled length.</summary>
        public static void Frame(float seconds)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            SceneManager.Advance();
            MonoBehaviour[] behaviours = GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in behaviours.Where(b => b.live && !b.started))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine)
                {
                    b.StartCoroutine(routine);
                }
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.live))
            {
                Call(b, "Update");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                b.StepCoroutines();
            }
        }

        /// <summary>Destroys every object, kept ones too, and restores the engine's settings.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToArray())
            {
                Destroy(g);
            }
            Time.timeScale = 1f;
            AudioListener.pause = false;
            Application.hasQuit = false;
        }

        internal static void Refresh(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
            {
                bool active = g.activeInHierarchy;
                if (active == b.live)
                {
                    continue;
                }
                b.live = active;
                if (!active)
                {
                    b.StopAllCoroutines();
                    Call(b, "OnDisable");
                    continue;
                }
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.live)
                {
                    Call(b, "OnEnable");
                }
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void Destroy(GameObject g)
        {
            g.destroyed = true;
            Refresh(g);
            Forget(g);
            g.transform.parent = null;
        }

        static void Forget(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
            {
                Call(b, "OnDestroy");
            }
            GameObject.all.Remove(g);
            foreach (Transform child in g.transform.children)
            {
                Forget(child.gameObject);
            }
        }

        static object Call(MonoBehaviour b, string message)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                return method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
