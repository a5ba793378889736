// A plain stand-in for the Unity engine, written from the calls of this game's scripts: bodies that
// move under gravity without collisions, box colliders for rays, renderers that draw nothing, and an
// orthographic camera looking down +z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum RigidbodyConstraints
{
    FreezePositionZ = 8
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float angularDrag = 0.05f;
    public RigidbodyConstraints constraints;
    public bool isKinematic;
    public bool detectCollisions = true;

    // A push away from explosionPosition, falling off in proportion to the distance and none
    // beyond explosionRadius, as that force for one 0.02 s physics step on unit mass.
    public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        var away = transform.position - explosionPosition;
        var distance = away.magnitude;
        if (distance < explosionRadius)
            velocity += away.normalized * (explosionForce * 0.02f * (1 - distance / explosionRadius));
    }
}

public class BoxCollider : Component
{
    public Vector3 size = Vector3.one;
}

public struct Ray
{
    public Vector3 origin;
    public Vector3 direction;

    public Ray(Vector3 origin, Vector3 direction)
    {
        this.origin = origin;
        this.direction = direction;
    }
}

public struct RaycastHit
{
    public Transform transform;
}

public static class Physics
{
    public static Vector3 gravity = new Vector3(0, -9.81f, 0);

    // A hit for each box collider on an active object whose box, axis-aligned at its position and
    // sized by its size times localScale, the ray crosses within maxDistance.
    public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
    {
        var hits = new List<RaycastHit>();
        foreach (var box in Engine.Live().OfType<BoxCollider>())
        {
            var near = 0f;
            var far = maxDistance;
            for (var axis = 0; axis < 3; axis++)
            {
                var start = Axis(ray.origin, axis) - Axis(box.transform.position, axis);
                var half = Axis(box.size, axis) * Axis(box.transform.localScale, axis) / 2;
                // A ray parallel to this axis gives infinities of the same sign when it passes
                // outside the box.
                var enter = (-half - start) / Axis(ray.direction, axis);
                var leave = (half - start) / Axis(ray.direction, axis);
                near = Math.Max(near, Math.Min(enter, leave));
                far = Math.Min(far, Math.Max(enter, leave));
            }
            if (near <= far)
                hits.Add(new RaycastHit { transform = box.transform });
        }
        return hits.ToArray();
    }

    private static float Axis(Vector3 v, int axis)
    {
        return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }
}

public class Material
{
    public Color color = Color.white;
}

public class MeshRenderer : Behaviour
{
    public Material material = new Material();
}

public class Camera : Behaviour
{
    // Half the screen's height in world units.
    public float orthographicSize = 5;

    public static Camera main
    {
        get { return (Camera) Object.FindObjectOfType(typeof(Camera)); }
    }

    public Ray ScreenPointToRay(Vector2 position)
    {
        var scale = 2 * orthographicSize / Screen.height;
        var offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0) * scale;
        return new Ray(transform.position + offset, new Vector3(0, 0, 1));
    }

    public Vector2 WorldToScreenPoint(Vector3 position)
    {
        var scale = Screen.height / (2 * orthographicSize);
        var offset = (position - transform.position) * scale;
        return new Vector2(offset.x + Screen.width / 2f, offset.y + Screen.height / 2f);
    }
}
