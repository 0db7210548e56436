// Console host of the game: stands in for Unity's player. It loads the menu scene, then reads
// typed lines. "Type.Method [arg]" calls that public method on the active component of that type,
// as a button would (a method returning IEnumerator starts as a coroutine); "wait SECONDS" runs
// frames of 1/30 s. After each line one frame runs and the visible UI is printed.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public const float FrameTime = 1f / 30;

    public static void Main()
    {
        Start();
        Print();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Print();
        }
    }

    /// <summary>Starts afresh with the menu scene shown.</summary>
    public static void Start()
    {
        Engine.Reset();
        if (SceneManager.sceneCountInBuildSettings == 0)
        {
            Scenes.Register();
        }
        SceneManager.LoadScene(0);
        Engine.Frame(FrameTime);
        Engine.Frame(FrameTime);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            for (int i = 0; i < Math.Round(float.Parse(words[1]) * 30); i++)
            {
                Engine.Frame(FrameTime);
            }
        }
        else if (words.Length > 0)
        {
            string[] call = words[0].Split('.');
            Type type = typeof(GameManager).Assembly.GetType(call[0]) ?? throw new ArgumentException("no type " + call[0]);
            MonoBehaviour target = (MonoBehaviour)Object.FindObjectsOfType(type).FirstOrDefault() ?? throw new ArgumentException("no active " + call[0]);
            MethodInfo method = type.GetMethod(call[1]) ?? throw new ArgumentException("no method " + words[0]);
            object[] args = method.GetParameters().Select(p => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, words[1]) : Convert.ChangeType(words[1], p.ParameterType)).ToArray();
            if (method.Invoke(target, args) is IEnumerator routine)
            {
                target.StartCoroutine(routine);
            }
        }
        Engine.Frame(FrameTime);
    }

    static void Print()
    {
        Console.WriteLine("----");
        foreach (Object screen in Object.FindObjectsOfType(typeof(UIScreen)))
        {
            Print(((UIScreen)screen).transform, "");
        }
    }

    /// <summary>An active object with its text, fill % and sprite, then its active children.</summary>
    static void Print(Transform t, string indent)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        Console.WriteLine(indent + t.gameObject.name
            + (text != null ? " \"" + text.text + "\"" : "")
            + (image != null ? " " + Mathf.RoundToInt(image.fillAmount * 100) + "% " + image.sprite?.name : "")
            + (t.position.Equals(default(Vector3)) ? "" : " at " + t.position));
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i), indent + "  ");
        }
    }
}
