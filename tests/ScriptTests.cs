/*
 * Runs single scripts on bare objects frame by frame. AnimationBackToOrigin must settle at the
 * origin with identity rotation and unit scale within 70 frames. Game must show the points, set
 * gravity from them, set gravity to -0.5 on quit and reset the points.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests : SceneTest
{
    [Fact]
    public void AnimationBackToOriginReachesOriginIdentityAndUnitScale()
    {
        var mover = new GameObject().AddComponent<AnimationBackToOrigin>();
        mover.transform.position = new Vector3(0.6f, 0.8f, 0);
        // A 90-degree turn about z.
        mover.transform.rotation = new Quaternion(0, 0, 0.7071068f, 0.7071068f);
        mover.transform.localScale = new Vector3(2, 3, 4);
        for (var frame = 0; frame < 70; frame++)
            Engine.Frame();
        Assert.Equal(0, Vector3.Distance(mover.transform.position, Vector3.zero), 5);
        Assert.Equal(0, Vector3.Distance(mover.transform.localScale, Vector3.one), 5);
        Assert.Equal(0, mover.transform.rotation.z, 5);
        Assert.Equal(1, mover.transform.rotation.w, 5);
    }

    [Fact]
    public void GameShowsPointsSetsGravityResetsAndRestoresGravityOnQuit()
    {
        var game = new GameObject().AddComponent<Game>();
        game.pointsText = new GameObject().AddComponent<Text>();
        Game.points = 5;
        Engine.Frame();
        Assert.Equal("5", game.pointsText.text);
        // 5 points give a gravity of -1.0, and quit leaves -0.5.
        Assert.Equal(-1.0f, Physics.gravity.y, 5);

        Engine.Quit();
        Assert.Equal(-0.5f, Physics.gravity.y, 5);

        game.ResetPoints();
        Assert.Equal(0, Game.points);
    }
}
