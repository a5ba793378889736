/*
 * Checks the extension helpers, one behaviour per test, on an engine that SceneTest empties first.
 * The expected values come from the engine's fixed 480 by 800 pixel screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ExtensionFunctionsTests : SceneTest
{
    /// <summary>
    /// Held is put on an object before Instance is read and Created never is, so one covers finding
    /// an instance and the other creating one.
    /// </summary>
    private class Held : ExtensionFunctions.SingletonMonoBehaviour<Held>
    {
    }

    private class Created : ExtensionFunctions.SingletonMonoBehaviour<Created>
    {
    }

    [Fact]
    public void BetweenIsExclusiveUnlessInclusiveIsSet()
    {
        Assert.True(2.Between(1, 3));
        // With bounds 1 and 3, the value 3 sits on the upper bound: it is excluded by default and
        // included when the third argument is true.
        Assert.False(3.Between(1, 3));
        Assert.True(3.Between(1, 3, true));
    }

    [Fact]
    public void CountAndForEachVisitEachElement()
    {
        var numbers = new[] { 1, 2, 3, 4 };
        Assert.Equal(4, numbers.Count());
        Assert.Equal(2, numbers.Count(n => n % 2 == 0));
        Assert.Equal(1, new List<int> { 1, 2 }.Count(n => n > 1));
        var visited = new List<int>();
        // ForEach returns how many elements it visited, here 4, in their order.
        Assert.Equal(4, numbers.ForEach(visited.Add));
        Assert.Equal(numbers, visited);
    }

    [Fact]
    public void ConvertScreenAndGUIFlipsY()
    {
        var converted = ExtensionFunctions.ConvertScreenAndGUI(new Vector2(10, 100));
        Assert.Equal(10, converted.x);
        // A screen height of 800 minus 100 gives 700, and x is kept.
        Assert.Equal(700, converted.y);
    }

    [Fact]
    public void RotateAboutZTakesXToY()
    {
        // The axis has length 2, so the expected (0, 1, 0) shows that the axis length does not
        // scale the turn here.
        var rotated = new Vector3(1, 0, 0).RotateAbout(new Vector3(0, 0, 2), 90);
        Assert.Equal(0, rotated.x, 5);
        Assert.Equal(1, rotated.y, 5);
        Assert.Equal(0, rotated.z, 5);
    }

    [Fact]
    public void GetComponentInChildFindsTheNamedChild()
    {
        var parent = new GameObject();
        var child = new GameObject { name = "Child" };
        child.transform.SetParent(parent.transform);
        var body = child.AddComponent<Rigidbody>();
        Assert.Same(body, parent.GetComponentInChild<Rigidbody>("Child"));
        Assert.Same(body, parent.transform.GetComponentInChild<Rigidbody>("Child"));
    }

    [Fact]
    public void SingletonFindsCreatesAndEndsOnQuit()
    {
        var held = new GameObject().AddComponent<Held>();
        Assert.Same(held, Held.Instance);

        var created = Created.Instance;
        Assert.Equal(typeof(Created) + " (singleton)", created.name);
        Assert.Same(created, Created.Instance);

        // Quit sends OnApplicationQuit to every live script, after which Held no longer has an
        // instance.
        Engine.Quit();
        Assert.Null(Held.Instance);
    }

    [Fact]
    public void MainThreadActionRunsEachQueuedActionOnce()
    {
        var runs = new List<string>();
        var batch = new ExtensionFunctions.MainThreadAction<string>();
        batch.Add("a", () =>
        {
            runs.Add("a");
            // Queued from inside a running action; across the two Runs each action must run
            // exactly once, c included.
            batch.Add("c", () => runs.Add("c"));
        });
        batch.Add("b", () => runs.Add("b"));
        batch.Run();
        batch.Run();
        Assert.Equal(new[] { "a", "b", "c" }, runs);
    }
}
