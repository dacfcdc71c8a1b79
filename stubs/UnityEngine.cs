// A stand-in for the Unity engine, which is not on these machines and is not rebuilt: only the
// members that the scripts in src/ call, plus what a host (example/, tests/) needs to drive them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header)
    {
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public override string ToString()
    {
        return $"({x}, {y}, {z})";
    }
}

public class Object
{
    public static T FindObjectOfType<T>()
    {
        return GameObject.live.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }
}

public class GameObject : Object
{
    // The objects of the loaded scene, in the order they were made.
    public static List<GameObject> live = new();

    public List<Component> components = new();
    public string name;
    public bool activeSelf = true;
    public Transform transform;

    public GameObject(string name = "")
    {
        this.name = name;
        live.Add(this);
        transform = AddComponent<Transform>();
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    // As the engine does, wakes the component as it is added.
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Send(component, "Awake", null);
        return component;
    }

    public T GetComponentInChildren<T>() where T : Component
    {
        return components.OfType<T>().FirstOrDefault()
            ?? live.Where(o => o.transform.parent == transform).Select(o => o.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    // Calls the method, private or public, on each component that has it, with the value as its one
    // argument if it takes one; tells whether any component had it.
    public bool SendMessage(string method, object value = null)
    {
        bool received = false;
        foreach (Component component in components.ToArray())
        {
            received |= Send(component, method, value);
        }
        return received;
    }

    static bool Send(Component component, string method, object value)
    {
        MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (info == null)
        {
            return false;
        }
        ParameterInfo[] parameters = info.GetParameters();
        info.Invoke(component, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
        return true;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Transform parent;
}

public class CanvasGroup : Component
{
    public bool interactable = true;
    public bool blocksRaycasts = true;
}

public class AudioSource : Component
{
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
    }
}

public static class AudioListener
{
    public static float volume = 1f;
}

public static class Time
{
    public static float timeScale = 1f;

    // Each frame lasts 0.02 s, scaled.
    public static float deltaTime => 0.02f * timeScale;
}

public static class Input
{
    // The axes' values, as the host sets them.
    public static Dictionary<string, float> axes = new();

    public static float GetAxis(string axisName)
    {
        return axes.GetValueOrDefault(axisName);
    }
}

public static class Application
{
    // Called by Quit: the host ends the game.
    public static Action quitting;

    public static void Quit()
    {
        quitting?.Invoke();
    }
}
