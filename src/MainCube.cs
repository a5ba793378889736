/*
 * Shatters this cube into small physics cubes and picks one as the tappable target. Break builds
 * the pieces under an "Other Cubes" child and schedules FindFastestCube after about two frames'
 * time; FindFastestCube gives the fastest piece a TargetCube plus the other pieces. Restart
 * removes the pieces and either re-enables the button or breaks again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MainCube : MonoBehaviour
{
    public GameObject bottomPlane;
    private GameObject targetCube;
    public GameObject restartButton;
    public static int divisions = 3;
    private readonly List<Rigidbody> cubes = new List<Rigidbody>();

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void buttontest()
    {
        Debug.Log("button test");
    }

    public void Break()
    {
        // With divisions 3 this makes 27 pieces, each a third of the original size.
        var pieceCount = divisions * divisions * divisions;
        var pieceScale = 1F / divisions;

        var cubes = new GameObject();
        cubes.name = "Other Cubes";
        cubes.transform.SetParent(transform);

        for (var xPos = 0; xPos < divisions; xPos++)
            for (var yPos = 0; yPos < divisions; yPos++)
                for (var zPos = 0; zPos < divisions; zPos++)
                {
                    var otherCube = GameObject.CreatePrimitive(PrimitiveType.Cube);
                    otherCube.transform.SetParent(cubes.transform);
                    otherCube.transform.localScale = new Vector3(pieceScale, pieceScale, pieceScale);
                    otherCube.transform.Translate(pieceScale - xPos * pieceScale, pieceScale - yPos * pieceScale,
                        pieceScale - zPos * pieceScale);

                    var rigidbody = otherCube.AddComponent<Rigidbody>();
                    rigidbody.AddExplosionForce(700, transform.position + Random.insideUnitSphere, 1f);
                    rigidbody.angularDrag = 0f;
                    // Locking Z keeps every piece in one plane.
                    rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;

                    // Adds to the field, not the local GameObject that shares its name.
                    this.cubes.Add(rigidbody);
                }
        GetComponent<MeshRenderer>().enabled = false;
        GetComponentInChildren<Button>().enabled = false;
        bottomPlane.SetActive(true);
        Invoke("FindFastestCube", Time.deltaTime * 2f);
        // At 0 points the plane stays 1.5 s, at 5 points 1.0 s.
        Invoke("RemoveBottomPlane", 1.5f - 0.1f * Game.points);
    }

    public void Restart(bool isContinued = false)
    {
        // Expects Break to have run; without the child Find returns null and this throws.
        Destroy(transform.Find("Other Cubes").gameObject);
        GetComponent<MeshRenderer>().enabled = true;
        // TargetCube passes true after a successful tap, so play continues with a fresh Break.
        if (!isContinued)
            GetComponentInChildren<Button>().enabled = true;
        else
            Invoke("Break", 0f);
        restartButton.SetActive(false);
    }

    private void FindFastestCube()
    {
        var dict = new Dictionary<float, GameObject>();
        foreach (var rigidbody in cubes)
        {
            // Keyed by squared speed, so equal speeds keep the later piece; ascending order then
            // makes Last the fastest.
            dict[rigidbody.velocity.sqrMagnitude] = rigidbody.gameObject;
        }
        targetCube = dict.OrderBy(pair => pair.Key).Last().Value;

        var targetCubeScript = targetCube.AddComponent<TargetCube>();

        // TargetCube reaches MainCube through this parent.
        targetCube.transform.SetParent(transform);
        targetCube.name = "Target Cube";
        var otherCubes = new List<GameObject>();
        foreach (var cube in cubes)
        {
            if (cube.gameObject != targetCube)
            {
                otherCubes.Add(cube.gameObject);
            }
        }
        targetCubeScript.AddOtherCubes(otherCubes);
        // Emptied so the next Break starts a new list.
        cubes.Clear();
    }

    private void RemoveBottomPlane()
    {
        bottomPlane.SetActive(false);
    }
}
