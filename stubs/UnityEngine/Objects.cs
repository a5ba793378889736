// A plain stand-in for the Unity engine, written from the calls of this game's scripts: the scene's
// objects, their components and scripts. No renderer and no collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    // Carried out at the end of the frame.
    public static void Destroy(Object obj)
    {
        Engine.destroyed.Add(obj);
    }

    public static Object FindObjectOfType(Type type)
    {
        return FindObjectsOfType(type).FirstOrDefault();
    }

    public static Object[] FindObjectsOfType(Type type)
    {
        return Engine.Live().Where<Object>(type.IsInstanceOfType).ToArray();
    }

    // The stand-in loads no other scene, so every object stays.
    public static void DontDestroyOnLoad(Object target)
    {
    }
}

public enum PrimitiveType
{
    Cube
}

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();

    public GameObject()
    {
        name = "New Game Object";
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform { get; }

    public bool activeSelf { get; private set; } = true;

    internal bool activeInHierarchy
    {
        get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public static GameObject CreatePrimitive(PrimitiveType type)
    {
        var primitive = new GameObject { name = type.ToString() };
        primitive.AddComponent<MeshRenderer>();
        primitive.AddComponent<BoxCollider>();
        return primitive;
    }

    public T AddComponent<T>() where T : Component
    {
        var component = (T) Activator.CreateInstance(typeof(T));
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public override string name
    {
        get { return gameObject.name; }
        set { gameObject.name = value; }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    // This object first, then its children depth first; inactive objects are skipped, disabled
    // components are not.
    public T GetComponentInChildren<T>()
    {
        if (!gameObject.activeInHierarchy)
            return default(T);
        var found = GetComponent<T>();
        foreach (var child in transform.children)
            if (found == null)
                found = child.GetComponentInChildren<T>();
        return found;
    }
}

// Positions are world positions; children do not follow a moving parent.
public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    public Transform parent { get; private set; }

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
    }

    // Direct children only.
    public Transform Find(string childName)
    {
        return children.FirstOrDefault(child => child.name == childName);
    }

    // Moves along the world axes.
    public void Translate(float x, float y, float z)
    {
        position += new Vector3(x, y, z);
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    // Runs the named method once when time seconds have passed; zero or less runs it next frame.
    public void Invoke(string methodName, float time)
    {
        Engine.invokes.Add((this, methodName, Time.time + time, Engine.frameCount));
    }

    // Calls a message such as Start or Update by name, as the engine does, if the script has it.
    internal void SendMessage(string methodName)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, null);
    }
}
