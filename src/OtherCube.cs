using UnityEngine;

public class OtherCube : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Pushes this piece outward from its parent by 0.2 units every frame.
        transform.position += (transform.position - transform.parent.position).normalized * 0.2f;
    }
}
