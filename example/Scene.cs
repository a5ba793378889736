/*
 * Builds the camera, a Game with its points text, and the main cube with a child button, an
 * inactive floor plane and an inactive restart button, handing these to Game and MainCube through
 * their fields. The host then drives the scene: Press and Restart act as clicks, Wait runs engine
 * frames, and Status reads back points, gravity, what shows and where the target sits on screen.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// What the game's scene holds, built in code, and the engine's part in it: button clicks and frames.
public class Scene
{
    public readonly Camera camera;
    public readonly Game game;
    public readonly MainCube mainCube;
    public readonly Button cubeButton;

    public Scene()
    {
        camera = new GameObject { name = "Main Camera" }.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        game = new GameObject { name = "Game" }.AddComponent<Game>();
        game.pointsText = new GameObject { name = "Points" }.AddComponent<Text>();
        game.pointsText.text = "0";
        var cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
        cube.name = "Main Cube";
        mainCube = cube.AddComponent<MainCube>();
        var button = new GameObject { name = "Button" };
        button.transform.SetParent(cube.transform);
        cubeButton = button.AddComponent<Button>();
        mainCube.bottomPlane = new GameObject { name = "Bottom Plane" };
        // Inactive objects drop out of Engine.Live, so the components of the plane and the restart
        // button neither update nor take ray hits until they are shown.
        mainCube.bottomPlane.SetActive(false);
        mainCube.restartButton = new GameObject { name = "Restart Button" };
        mainCube.restartButton.AddComponent<Button>();
        mainCube.restartButton.SetActive(false);
    }

    public Transform Target
    {
        // Looks only at the cube's direct children and gives null until a target is marked, which
        // Status prints as none.
        get { return mainCube.transform.Find("Target Cube"); }
    }

    // Clicks the cube's button, which does nothing while it is disabled.
    public void Press()
    {
        if (cubeButton.enabled)
            mainCube.Break();
    }

    public void Wait(int frames)
    {
        for (var frame = 0; frame < frames; frame++)
            Engine.Frame();
    }

    // Clicks the restart button, only while it shows.
    public void Restart()
    {
        if (!mainCube.restartButton.activeSelf)
            return;
        game.ResetPoints();
        mainCube.Restart();
    }

    public string Status()
    {
        var target = "none";
        if (Target != null)
        {
            // With the camera at (0, 0, -10), orthographic size 5 and an 800-pixel-high screen,
            // one unit is 80 pixels, so world (1, 2) lands at (520, 560).
            var point = camera.WorldToScreenPoint(Target.position);
            // Pixels are rounded to whole numbers.
            target = string.Format(CultureInfo.InvariantCulture, "at {0:0} {1:0}", point.x, point.y);
        }
        // Gravity shows one decimal, such as -0.6 once one point is scored.
        return string.Format(CultureInfo.InvariantCulture, "points {0}, gravity {1:0.0}, cube {2}, floor {3}, restart {4}, target {5}",
            game.pointsText.text, Physics.gravity.y, Shown(mainCube.GetComponent<MeshRenderer>().enabled),
            Shown(mainCube.bottomPlane.activeSelf), Shown(mainCube.restartButton.activeSelf), target);
    }

    private static string Shown(bool shown)
    {
        return shown ? "shown" : "hidden";
    }
}
