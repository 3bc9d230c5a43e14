// A plain stand-in for the Unity engine, which these machines lack: only the members that src/ and
// the example call. The host builds each scene's objects and sends the engine's messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component
{
}

public class Collider2D : Component
{
}

public class CanvasGroup : Component
{
    public float alpha = 1;
}

public class AudioClip
{
    public string name;
}

public class AudioSource : Component
{
    // No sound device stands behind it: the clips played, in order.
    public readonly List<AudioClip> played = new();

    public void PlayOneShot(AudioClip clip)
    {
        played.Add(clip);
    }
}

public class GameObject
{
    public string name;
    public string tag = "Untagged";
    public bool activeSelf = true;
    private readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public bool CompareTag(string tag)
    {
        return this.tag == tag;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T AddComponent<T>() where T : Component
    {
        return (T)AddComponent(typeof(T));
    }

    // Adds first what the script's [RequireComponent] names, then calls the new component's Awake.
    private Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
        {
            AddComponent(required.type);
        }
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        Call(component, "Awake", null);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            Call(component, methodName, value);
        }
    }

    // Private methods too, with the value when one takes it.
    private static void Call(Component component, string methodName, object value)
    {
        MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class RequireComponent : Attribute
{
    public readonly Type type;

    public RequireComponent(Type type)
    {
        this.type = type;
    }
}

public class SerializeField : Attribute
{
}

public static class Time
{
    // Lasts across scene loads, as in the engine.
    public static float timeScale = 1;
    public static float unscaledDeltaTime;

    public static float deltaTime
    {
        get { return unscaledDeltaTime * timeScale; }
    }
}

public enum CursorLockMode
{
    None,
    Locked
}

public static class Cursor
{
    public static bool visible;
    public static CursorLockMode lockState;
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class PlayerPrefs
{
    private static readonly Dictionary<string, float> values = new();

    public static float GetFloat(string key, float defaultValue)
    {
        return values.TryGetValue(key, out float value) ? value : defaultValue;
    }

    public static void SetFloat(string key, float value)
    {
        values[key] = value;
    }

    public static void DeleteAll()
    {
        values.Clear();
    }
}
