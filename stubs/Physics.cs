// Stand-in for Unity's 2D physics and camera: boxes, ray casts and trigger messages, no simulation.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine;

public enum ForceMode2D
{
    Force,
    Impulse
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float mass = 1f;

    public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
    {
        // Changes velocity at once, using the fixed 0.02 s step for Force; Unity applies added
        // forces during the next physics step instead.
        velocity += force * ((mode == ForceMode2D.Impulse ? 1f : Time.deltaTime) / mass);
    }

    internal override string Show()
    {
        return "velocity " + velocity + " mass " + mass.ToString(CultureInfo.InvariantCulture);
    }
}

public class Collider2D : Behaviour
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1f, 1f);

    Vector2 min
    {
        get { return (Vector2)transform.position - half; }
    }

    Vector2 max
    {
        get { return (Vector2)transform.position + half; }
    }

    Vector2 half
    {
        get { return new Vector2(Math.Abs(size.x * transform.lossyScale.x), Math.Abs(size.y * transform.lossyScale.y)) * 0.5f; }
    }

    internal bool Holds(Vector2 point)
    {
        return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
    }

    internal bool Overlaps(BoxCollider2D other)
    {
        return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
    }

    internal float Distance(Vector2 origin, Vector2 direction)
    {
        float near = 0f;
        float far = float.MaxValue;
        bool hit = Slab(origin.x, direction.x, min.x, max.x, ref near, ref far) && Slab(origin.y, direction.y, min.y, max.y, ref near, ref far);
        return hit && near <= far ? near : -1f;
    }

    static bool Slab(float origin, float direction, float low, float high, ref float near, ref float far)
    {
        if (direction == 0f)
        {
            return origin >= low && origin <= high;
        }
        float a = (low - origin) / direction;
        float b = (high - origin) / direction;
        near = Math.Max(near, Math.Min(a, b));
        far = Math.Min(far, Math.Max(a, b));
        return true;
    }

    internal override string Show()
    {
        return enabled ? (isTrigger ? "trigger" : "solid") : "open";
    }
}

public struct RaycastHit2D
{
    public Vector2 point;
    public Collider2D collider;
}

public static class Physics2D
{
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
    {
        RaycastHit2D hit = new RaycastHit2D();
        float nearest = float.MaxValue;
        foreach (BoxCollider2D box in Host.Colliders())
        {
            float distance = box.Distance(origin, direction);
            // A box that contains the origin is skipped; Unity by default reports such a collider
            // as hit at the origin.
            if (!box.Holds(origin) && distance >= 0f && distance < nearest)
            {
                nearest = distance;
                hit.point = origin + direction * distance;
                hit.collider = box;
            }
        }
        return hit;
    }

    public static RaycastHit2D GetRayIntersection(Ray ray, float distance, int layerMask)
    {
        RaycastHit2D hit = new RaycastHit2D();
        // Ignores distance and direction and only tests whether the ray's origin lies inside a
        // box; Unity casts along the ray.
        hit.collider = Host.Colliders().FirstOrDefault(box => (layerMask & (1 << box.gameObject.layer)) != 0 && box.Holds(ray.origin));
        hit.point = ray.origin;
        return hit;
    }
}

public static class LayerMask
{
    public static int NameToLayer(string layerName)
    {
        return layerName == "Player" ? 8 : -1;
    }
}

public class Camera : Behaviour
{
    public float orthographicSize = 5f;

    public static Camera main
    {
        get
        {
            GameObject camera = GameObject.all.FirstOrDefault(go => go.tag == "MainCamera" && go.inScene && go.activeInHierarchy);
            return camera ? camera.GetComponent<Camera>() : null;
        }
    }

    public Ray ScreenPointToRay(Vector3 pos)
    {
        float unit = 2f * orthographicSize / Screen.height;
        Vector3 origin = transform.position + new Vector3((pos.x - Screen.width * 0.5f) * unit, (pos.y - Screen.height * 0.5f) * unit, 0f);
        return new Ray { origin = origin, direction = Vector3.forward };
    }
}
