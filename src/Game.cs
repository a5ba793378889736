/*
 * Shows the shared points score every frame and pulls gravity harder as it grows, e.g. 3 points
 * give -0.8; quitting restores -0.5.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public UnityEngine.UI.Text pointsText;
    public static int points;

    private void Update()
    {
        pointsText.text = points.ToString();
        Physics.gravity = new Vector3(0, -0.5f - 0.1f * points, 0);
    }

    public void ResetPoints()
    {
        points = 0;
    }

    void OnApplicationQuit()
    {
        Physics.gravity = new Vector3(0, -0.5f, 0);
    }
}
