// A plain stand-in for the Unity engine, written from the calls of this game's scripts: the frame
// loop, time, touches, the screen, randomness and the console, played by the host in example/.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

// The engine's own part, which the host calls: a new empty scene, touches, frames and quitting.
public static class Engine
{
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Object> destroyed = new List<Object>();
    internal static readonly List<(MonoBehaviour behaviour, string methodName, float due, int frame)> invokes =
        new List<(MonoBehaviour, string, float, int)>();
    internal static readonly List<Touch> touches = new List<Touch>();
    internal static int frameCount;

    public static void NewScene()
    {
        objects.Clear();
        destroyed.Clear();
        invokes.Clear();
        touches.Clear();
        frameCount = 0;
        Time.time = 0;
    }

    // A touch at a screen point that counts during the next frame.
    public static void Touch(Vector2 position)
    {
        touches.Add(new Touch { position = position });
    }

    // One frame of a fixed step: physics, Start and Update, due Invokes, then the Destroys.
    public static void Frame()
    {
        frameCount++;
        Time.time = frameCount * Time.deltaTime;
        foreach (var body in Live().OfType<Rigidbody>().Where(body => !body.isKinematic))
        {
            body.velocity += Physics.gravity * Time.deltaTime;
            if (body.constraints == RigidbodyConstraints.FreezePositionZ)
                body.velocity.z = 0;
            body.transform.position += body.velocity * Time.deltaTime;
        }

        var behaviours = Live().OfType<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList();
        foreach (var behaviour in behaviours.Where(behaviour => !behaviour.started))
        {
            behaviour.started = true;
            behaviour.SendMessage("Start");
        }
        foreach (var behaviour in behaviours)
            behaviour.SendMessage("Update");

        // Half a step of slack, so that a delay of whole frames is not lost to rounding.
        var due = invokes.Where(call => call.frame < frameCount && call.due <= Time.time + Time.deltaTime / 2).ToList();
        foreach (var call in due)
        {
            invokes.Remove(call);
            call.behaviour.SendMessage(call.methodName);
        }

        foreach (var obj in destroyed.ToList())
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null);
                Remove(gameObject);
            }
            else if (obj is Component component && component.gameObject.components.Remove(component))
                (component as MonoBehaviour)?.SendMessage("OnDestroy");
        }
        destroyed.Clear();
        touches.Clear();
    }

    public static void Quit()
    {
        foreach (var behaviour in Live().OfType<MonoBehaviour>().ToList())
            behaviour.SendMessage("OnApplicationQuit");
    }

    // The components on active objects.
    internal static IEnumerable<Component> Live()
    {
        return objects.Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.components);
    }

    private static void Remove(GameObject gameObject)
    {
        if (!objects.Remove(gameObject))
            return;
        foreach (var child in gameObject.transform.children)
            Remove(child.gameObject);
        foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>())
            behaviour.SendMessage("OnDestroy");
    }
}

public static class Time
{
    public static float time { get; internal set; }

    public static float deltaTime { get; } = 1f / 60;
}

public struct Touch
{
    public Vector2 position;
}

public static class Input
{
    public static int touchCount
    {
        get { return Engine.touches.Count; }
    }

    public static Touch GetTouch(int index)
    {
        return Engine.touches[index];
    }
}

public static class Screen
{
    public static int width { get; } = 480;

    public static int height { get; } = 800;
}

public static class Random
{
    public static Vector3 insideUnitSphere
    {
        get
        {
            while (true)
            {
                var point = new Vector3(Next(), Next(), Next());
                if (point.sqrMagnitude <= 1)
                    return point;
            }
        }
    }

    private static float Next()
    {
        return (float) System.Random.Shared.NextDouble() * 2 - 1;
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }

    public static void LogError(object message)
    {
        Console.Error.WriteLine(message);
    }
}
