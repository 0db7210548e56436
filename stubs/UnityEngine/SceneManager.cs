// Stand-in of Unity's scene management (not Unity itself): the host registers each scene by name,
// in build order, with the code that builds it. Loading destroys every object not kept by
// DontDestroyOnLoad, builds the new scene, then sends Awake and OnEnable to its active objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static AsyncOperation pending;
        static int pendingIndex;
        internal static int current = -1;

        public static int sceneCountInBuildSettings { get { return scenes.Count; } }

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>progress rises by 0.3 a frame up to 0.9; the frame after, the scene is swapped in.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Load(scenes.FindIndex(s => s.Key == sceneName), 0f);
        }

        /// <summary>The scene is swapped in at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Load(sceneBuildIndex, 0.9f);
        }

        static AsyncOperation Load(int index, float progress)
        {
            pendingIndex = index;
            pending = new AsyncOperation { progress = progress };
            return pending;
        }

        internal static void Advance()
        {
            AsyncOperation operation = pending;
            if (operation == null)
            {
                return;
            }
            if (operation.progress < 0.9f)
            {
                operation.progress = Math.Min(operation.progress + 0.3f, 0.9f);
                return;
            }
            pending = null;
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToArray())
            {
                Engine.Destroy(g);
            }
            Engine.loading = true;
            scenes[pendingIndex].Value();
            Engine.loading = false;
            current = pendingIndex;
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToArray())
            {
                Engine.Refresh(g);
            }
            operation.progress = 1f;
            operation.isDone = true;
        }
    }
}
