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

    /// <summary>From a fresh start through the menus and loading into the level's HUD.</summary>
    public static void Play(int level)
    {
        Start();
        PlayerPrefsX.SetIntArray(AppConstants.LEVEL, new[] { level, level, level, level, level, level, level, level, level, level });
        Run("MainMenu.OnPlayButton", "LocationSelection.OnLocationButton 1", "LevelSelection.OnLevelButton " + level, "SelectionMenu.OnPlayButton", "wait 0.2");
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

    /// <summary>The object at the path of names under the shown screen, or null.</summary>
    public static Transform Find(string path)
    {
        Transform t = Active<UIScreen>().transform;
        foreach (string name in path.Split('/'))
        {
            t = t?.Find(name);
        }
        return t;
    }

    public static bool Visible(string path)
    {
        Transform t = Find(path);
        return t != null && t.gameObject.activeInHierarchy;
    }

    public static T Get<T>(string path) where T : Component
    {
        return Find(path).GetComponent<T>();
    }
}
