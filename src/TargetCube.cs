/*
 * Drives the chosen piece: until tapped it must stay inside a box around the origin, or the
 * restart button appears and it is destroyed. A single-touch raycast hit calls OnTap, which drops
 * its physics, makes the other pieces kinematic children pushed outward by OtherCube, and scores a
 * point. Afterwards it eases to the origin, unit scale and white, then calls
 * MainCube.Restart(true) and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class TargetCube : MonoBehaviour
{
    public Color targetColor = Color.red;
    private Material meshMaterial;
    public static float lerpTime = 0.05f;
    private List<GameObject> otherCubes;
    private bool hasClicked;

    // Use this for initialization
    private void Start()
    {
        meshMaterial = GetComponent<MeshRenderer>().material;
        meshMaterial.color = targetColor;
        name = "Target Cube";
        // A 1.5 collider makes the piece easier to tap than its mesh.
        GetComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
    }

    // Update is called once per frame
    private void Update()
    {
        if (hasClicked)
        {
            // Color eases four times faster than the transform, so reaching white ends the
            // animation.
            meshMaterial.color = Color.Lerp(meshMaterial.color, Color.white, lerpTime * 4);
            transform.position = Vector3.Lerp(transform.position, Vector3.zero, lerpTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.identity, lerpTime);
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, lerpTime);
            if (meshMaterial.color == Color.white)
            {
                transform.parent.GetComponent<MainCube>().Restart(true);
                Destroy(gameObject);
            }
        }
        else
        {
            // Inclusive bounds: x within ±2, y within ±3, z within ±5.
            if (transform.position.x.Between(-2f, 2f, true) && transform.position.y.Between(-3f, 3f, true) &&
                transform.position.z.Between(-5f, 5f, true))
            {
            }
            else
            {
                transform.parent.GetComponent<MainCube>().restartButton.SetActive(true);
                Destroy(gameObject);
            }
        }

        if (Input.touchCount == 1)
        {
            var ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            var hits = Physics.RaycastAll(ray, float.PositiveInfinity);
            foreach (var hit in hits)
                if (hit.transform == transform)
                    OnTap();
        }
    }

    private void OnTap()
    {
        hasClicked = true;
        // With the Rigidbody gone, the lerps alone move it; losing the collider stops later
        // touches from hitting it again.
        Destroy(GetComponent<Rigidbody>());
        Destroy(GetComponent<BoxCollider>());
        foreach (var otherCube in otherCubes)
        {
            otherCube.transform.SetParent(transform);
            otherCube.AddComponent<OtherCube>();
            var rb = otherCube.GetComponent<Rigidbody>();
            rb.isKinematic = true;
            rb.detectCollisions = false;
        }
        Game.points++;
    }

    public void AddOtherCubes(List<GameObject> otherCubes)
    {
        this.otherCubes = otherCubes;
    }
}
