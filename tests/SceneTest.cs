using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with no prefs and no game over.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameManager.isGameOver = false;
    }

    /// <summary>A script on an inactive object, so fields can be set before Awake, as the inspector does.</summary>
    protected static T Add<T>(string name = "obj") where T : Component, new()
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o.AddComponent<T>();
    }

    /// <summary>Fills a private [SerializeField] field, as the inspector does.</summary>
    protected static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    protected static GameObject Tagged(string tag, string name = "other")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.AddComponent<BoxCollider>();
        return o;
    }
}
