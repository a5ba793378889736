/*
 * Plays whole rounds through Scene: bursting the cube, hitting the marked target and missing it.
 * Each test builds a fresh Scene after SceneTest empties the engine, and time moves only through
 * Wait, so the frame counts in the asserts are timings the scripts must keep.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : SceneTest
{
    private readonly Scene scene;

    public RoundTests()
    {
        scene = new Scene();
    }

    /// <summary>
    /// Every Rigidbody on an active object, which after a press means the burst pieces.
    /// </summary>
    private static Rigidbody[] Pieces()
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(Rigidbody)).Cast<Rigidbody>().ToArray();
    }

    [Fact]
    public void PressBurstsTheCubeAndMarksATarget()
    {
        Game.points = 5;
        scene.Press();
        var container = scene.mainCube.transform.Find("Other Cubes");
        Assert.Equal(27, Pieces().Length);
        Assert.All(Pieces(), piece => Assert.Same(container, piece.transform.parent));
        Assert.False(scene.mainCube.GetComponent<MeshRenderer>().enabled);
        Assert.False(scene.cubeButton.enabled);
        Assert.True(scene.mainCube.bottomPlane.activeSelf);
        // The button is disabled now, so a second press adds no pieces.
        scene.Press();
        Assert.Equal(27, Pieces().Length);

        scene.Wait(2);
        var target = scene.Target.GetComponent<TargetCube>();
        scene.Wait(1);
        Assert.True(target.GetComponent<MeshRenderer>().material.color == Color.red);
        Assert.Equal(1.5f, target.GetComponent<BoxCollider>().size.x);

        // 2 + 1 + 56 = 59 frames keep the floor, and the 60th, one second at 1/60 s a frame, hides
        // it.
        scene.Wait(56);
        Assert.True(scene.mainCube.bottomPlane.activeSelf);
        scene.Wait(1);
        Assert.False(scene.mainCube.bottomPlane.activeSelf);
    }

    [Fact]
    public void HitScoresPushesTheOthersAwayAndStartsTheNextRound()
    {
        scene.Press();
        scene.Wait(2);
        var target = scene.Target;
        // Kinematic so that gravity does not move it off the touched point, since each frame runs
        // physics before Update reads the touch.
        target.GetComponent<Rigidbody>().isKinematic = true;
        var others = Pieces().Where(piece => piece.transform != target).ToArray();
        var start = target.position;
        var material = target.GetComponent<MeshRenderer>().material;
        Engine.Touch(scene.camera.WorldToScreenPoint(target.position));
        scene.Wait(2);
        Assert.Equal("1", scene.game.pointsText.text);
        Assert.Equal(-0.6f, Physics.gravity.y, 5);

        scene.Wait(10);
        // Within ten frames the other pieces get OtherCube and are pushed more than 2 units away,
        // while the target moves nearer the origin.
        Assert.All(others, piece => Assert.NotNull(piece.GetComponent<OtherCube>()));
        Assert.All(others, piece => Assert.True(Vector3.Distance(piece.transform.position, target.position) > 2));
        Assert.True(target.position.sqrMagnitude < start.sqrMagnitude);

        // Waits up to 200 frames for a different target to be marked.
        for (var frame = 0; scene.Target == null || scene.Target == target; frame++)
        {
            Assert.True(frame < 200);
            scene.Wait(1);
        }
        Assert.True(material.color == Color.white);
        Assert.False(scene.cubeButton.enabled);
        Assert.Equal(1, Game.points);
    }

    [Fact]
    public void MissShowsTheRestartButtonWhichStartsOverFromZero()
    {
        Game.points = 3;
        scene.Press();
        scene.Wait(3);
        var target = scene.Target;
        target.GetComponent<Rigidbody>().isKinematic = true;
        var beside = scene.camera.WorldToScreenPoint(target.position);
        // 60 pixels to the right of the target, 0.75 units at this camera's 80 pixels a unit,
        // counted as a miss.
        Engine.Touch(new Vector2(beside.x + 60, beside.y));
        scene.Wait(1);
        // The restart button is not shown yet, so this does nothing and the points stay at 3.
        scene.Restart();
        Assert.Equal(3, Game.points);

        target.GetComponent<Rigidbody>().isKinematic = false;
        // At 20 units a second for ten frames, the target moves about 3.3 units sideways.
        target.GetComponent<Rigidbody>().velocity = new Vector3(20, 0, 0);
        scene.Wait(10);
        Assert.True(scene.mainCube.restartButton.activeSelf);
        Assert.Null(scene.Target);

        scene.Restart();
        Assert.True(scene.mainCube.GetComponent<MeshRenderer>().enabled);
        Assert.True(scene.cubeButton.enabled);
        Assert.False(scene.mainCube.restartButton.activeSelf);
        Assert.Equal(0, Game.points);
    }

    [Fact]
    public void ButtonTestLogs()
    {
        // Standard output is swapped around the call and restored before the assert.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        scene.mainCube.buttontest();
        Console.SetOut(console);
        Assert.Equal("button test", output.ToString().Trim());
    }
}
