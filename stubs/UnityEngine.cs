// A plain stand-in for the Unity engine: only what src/, Example/ and Tests/ call. Engine is its clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
public static class Engine
{
    static double time;
    static List<(double due, Action call)> pending = new();

    internal static void At(float delay, Action call) => pending.Insert(pending.FindLastIndex(p => p.due <= time + delay) + 1, (time + delay, call));
    /// <summary>
    /// Finds only non-public instance methods, so a public Start or message handler is never called
    /// here, unlike Unity, which calls them whatever their access.
    /// </summary>
    internal static object Call(object target, string methodName, params object[] args) => target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(target, args);

    public static void Run(float seconds)
    {
        double end = time + seconds;
        while (pending.Count > 0 && pending[0].due <= end)
        {
            (time, Action call) = pending[0];
            pending.RemoveAt(0);
            call();
        }
        time = end;
    }

    public static void Clear() => pending.Clear();
}

public class Object
{
    public string name;
    /// <summary>
    /// Only logs the name after the delay; the object stays, unlike Unity's Destroy, which removes
    /// it.
    /// </summary>
    public static void Destroy(Object obj, float t) => Engine.At(t, () => Debug.Log("destroys " + obj.name));
}

public class GameObject : Object
{
    public Transform transform;
    public bool activeSelf = true;
    List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Engine.At(0, () => Engine.Call(component, "Start"));
        return component;
    }

    public void SendMessage(string methodName, object value) => components.ForEach(component => Engine.Call(component, methodName, value));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    List<Transform> children = new();

    public void SetParent(Transform parent) => parent.children.Add(this);
    public Transform GetChild(int index) => children[index];

    public Transform Find(string path) => path.Split('/').Aggregate(this, (found, childName) => found.children.Find(child => child.gameObject.name == childName));
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

    public void StartCoroutine(IEnumerator routine)
    {
        // Every yield must be a WaitForSeconds; a null yield throws here, while Unity waits one
        // frame.
        if (routine.MoveNext())
            Engine.At(((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine));
    }
}

public record WaitForSeconds(float seconds);

public class Camera : Behaviour { }
public class Animator : Behaviour { }
public class Collider : Component { }
public class AudioClip : Object { }
public class Texture : Object { }

public class Material : Object { public Texture mainTexture; }

public class AudioSource : Behaviour { public void PlayOneShot(AudioClip clip) => Debug.Log("plays " + clip.name); }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class PlayerPrefs
{
    static Dictionary<string, string> prefs = File.Exists("PlayerPrefs.json")
        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText("PlayerPrefs.json"))
        : new();

    public static bool HasKey(string key) => prefs.ContainsKey(key);
    public static int GetInt(string key, int defaultValue = 0) => int.Parse(GetString(key, defaultValue + ""));
    public static void SetInt(string key, int value) => prefs[key] = value + "";
    public static string GetString(string key, string defaultValue) => HasKey(key) ? prefs[key] : defaultValue;
    public static void SetString(string key, string value) => prefs[key] = value;
    public static void Save() => File.WriteAllText("PlayerPrefs.json", JsonSerializer.Serialize(prefs));
    public static void DeleteAll() => prefs = new();
}
}

namespace UnityEngine.UI
{
public class Text : MonoBehaviour { public string text; }
public class InputField : MonoBehaviour { public string text = ""; }
public class Button : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
public static class SceneManager
{
    public static void LoadScene(string sceneName)
    {
        Debug.Log("loads scene " + sceneName);
        // Only logs and drops pending calls; existing objects stay, unlike Unity, which unloads
        // the current scene.
        Engine.Clear();
    }

    public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
}
}
