using UnityEngine;

/// <summary>
/// Pulls this object toward the world origin with identity rotation and unit scale, speeding up as
/// time passes.
/// </summary>
public class AnimationBackToOrigin : MonoBehaviour
{
    private float startTime;
    private float journeyLength;
    public float speed = 1F;
    private Vector3 destinationScale = Vector3.one;

    // Use this for initialization
    private void Start()
    {
        startTime = Time.time;
        journeyLength = Vector3.Distance(transform.position, Vector3.zero);
    }

    // Update is called once per frame
    private void Update()
    {
        var distCovered = (Time.time - startTime) * speed;
        // Lerps from the current value each frame, so the fraction grows with time and reaches 1
        // once distCovered equals journeyLength; a start at the origin has no journey, so it is 1.
        var fracJourney = journeyLength > 0 ? distCovered / journeyLength : 1f;
        transform.position = Vector3.Lerp(transform.position, Vector3.zero, fracJourney);
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.identity, fracJourney);
        transform.localScale = Vector3.Lerp(transform.localScale, destinationScale, fracJourney);
    }
}
