using System;
using System.Collections.Generic;
using UnityEngine;

public static class ExtensionFunctions
{
    /// <summary>
    /// Exclusive by default: 2.Between(1, 3) is true, 3.Between(1, 3) is false unless inclusive is
    /// set.
    /// </summary>
    public static bool Between<T>(this T num, T lower, T upper, bool inclusive = false)
        where T : IComparable
    {
        return !inclusive
            ? lower.CompareTo(num) < 0 && num.CompareTo(upper) < 0
            : lower.CompareTo(num) <= 0 && num.CompareTo(upper) <= 0;
    }

    /// <summary>
    /// Counts the elements for which func returns true; an empty list gives 0.
    /// </summary>
    public static int Count<T>(this List<T> list, Func<T, bool> func)
    {
        var count = 0;
        foreach (var t in list)
            if (func(t))
                count += 1;
        return count;
    }

    /// <summary>
    /// Counts every element by visiting each one, so the result equals the array length.
    /// </summary>
    public static int Count<T>(this T[] arr)
    {
        var count = 0;
        arr.ForEach(t =>
        {
            count++;
        });
        return count;
    }

    public static int Count<T>(this T[] arr, Func<T, bool> func)
    {
        var count = 0;
        foreach (var t in arr)
            if (func(t))
                count += 1;
        return count;
    }

    /// <summary>
    /// Runs func on each element in order and returns how many were visited.
    /// </summary>
    public static int ForEach<T>(this T[] arr, Action<T> func)
    {
        var count = 0;
        foreach (var t in arr)
        {
            func(t);
            count++;
        }
        return count;
    }

    /// <summary>
    /// Flips y between screen space (origin bottom-left) and GUI space (origin top-left); with
    /// Screen.height 800, (10, 100) becomes (10, 700).
    /// </summary>
    public static Vector2 ConvertScreenAndGUI(Vector2 v)
    {
        return new Vector2(v.x, Screen.height - v.y);
    }

    /// <summary>
    /// Rodrigues rotation of v by angle degrees about normal; normal is normalized first, so its
    /// length does not matter, but a zero normal gives no usable axis.
    /// </summary>
    public static Vector3 RotateAbout(this Vector3 v, Vector3 normal, float angle)
    {
        normal = normal.normalized;
        var cos = Mathf.Cos(angle * Mathf.Deg2Rad);
        var sin = Mathf.Sin(angle * Mathf.Deg2Rad);
        return v * cos + Vector3.Cross(normal, v) * sin + normal * Vector3.Dot(normal, v) * (1 - cos);
    }

    public static T GetComponentInChild<T>(this Component c, string childName)
    {
        // Find returns null when no direct child has childName, and the GetComponent call then
        // throws.
        return c.transform.Find(childName).GetComponent<T>();
    }

    public static T GetComponentInChild<T>(this GameObject go, string childName)
    {
        return go.transform.Find(childName).GetComponent<T>();
    }

    /// <summary>
    ///     Our generic singleton pattern
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        #region private members

        /// <summary>
        ///     Our instance to hold the singleton
        /// </summary>
        private static T _instance;

        /// <summary>
        ///     Used to lock thread for creation
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        ///     Prevent creation after shutdown
        /// </summary>
        private static bool applicationIsQuitting = false;

        #endregion

        #region public members

        /// <summary>
        ///     Publi accessor
        /// </summary>
        public static T Instance
        {
            // Returns null once the application is quitting.
            get
            {
                //Don't allow for re-creation/access
                if (applicationIsQuitting)
                    return null;

                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = (T) FindObjectOfType(typeof(T));

                        // With duplicates the first found is kept and no object is created.
                        if (FindObjectsOfType(typeof(T)).Length > 1)
                        {
                            Debug.LogError(
                                "[Singleton] Something went really wrong  - there should never be more than 1 singleton! Reopening the scene might fix it.");
                            return _instance;
                        }

                        if (_instance == null)
                        {
                            // Created only when the scene holds none; DontDestroyOnLoad keeps it
                            // across scene loads.
                            var singleton = new GameObject();
                            _instance = singleton.AddComponent<T>();
                            singleton.name = typeof(T) + " (singleton)";

                            DontDestroyOnLoad(singleton);
                        }
                    }

                    return _instance;
                }
            }
        }

        #endregion

        /// <summary>
        ///     When Unity quits, it destroys objects in a random order.
        ///     In principle, a Singleton is only destroyed when application quits.
        ///     If any script calls Instance after it have been destroyed,
        ///     it will create a buggy ghost object that will stay on the Editor scene
        ///     even after stopping playing the Application.
        ///     Really bad!
        ///     So, this was made to be sure we're not creating that buggy ghost object.
        /// </summary>
        public void OnApplicationQuit()
        {
            applicationIsQuitting = true;
        }
    }

    /// <summary>
    /// Keyed actions run as a batch; values are copied first so an action that changes the
    /// dictionary does not break the loop.
    /// </summary>
    public class MainThreadAction<T> : Dictionary<T, Action>
    {
        public void Run()
        {
            if (Count == 0)
                return;
            var actions = new Action[Count];
            Values.CopyTo(actions, 0);
            Clear();
            foreach (var action in actions)
            {
                action();
            }
        }
    }
}
