using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, on fresh saves, and reads what it shows.</summary>
static class Game
{
    public static void Start()
    {
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    public static T Active<T>() where T : Component
    {
        return (T)Object.FindObjectsOfType(typeof(T)).FirstOrDefault();
    }

    public static SCREEN_NAME Shown
    {
        get { return Active<UIScreen>().screenName; }
    }

    public static GameManager Manager
    {
        get { return Singleton<GameManager>.Instance; }
    }

    /// <summary>Whether the active object at the path under the shown screen is visible.</summary>
    public static bool Visible(string path)
    {
        Transform t = Active<UIScreen>().transform;
        foreach (string name in path.Split('/'))
        {
            t = t?.Find(name);
        }
        return t != null && t.gameObject.activeInHierarchy;
    }
}
