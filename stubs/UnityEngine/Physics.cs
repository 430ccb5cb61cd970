// Stand-in for the Unity engine: plain physics (bodies integrate forces, axis-aligned colliders, raycasts, contact messages), joints, Camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity, centerOfMass;
    public float angularVelocity, mass = 1;
    public bool isKinematic;
    internal Vector2 force;
    internal float torque;
    public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
    public void AddForce(Vector2 f) => force += f;
    public void AddTorque(float t) => torque += t;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;
    public bool isKinematic;
    internal Vector3 force;
    public void AddForce(Vector3 f) => force += f;
    public void AddForce(float x, float y, float z) => force += new Vector3(x, y, z);
}

// Common part of 2D and 3D colliders: an axis-aligned box around the object's position.
public abstract class Shape : Behaviour
{
    public bool isTrigger;
    internal abstract Vector3 Center { get; }
    internal abstract Vector3 Size { get; }
    public Bounds bounds => new Bounds(transform.position + Center, Size);
    internal bool On => enabled && !dead && gameObject.activeInHierarchy && !gameObject.IsAsset;
}
public class Collider2D : Shape
{
    public Vector2 offset;
    internal override Vector3 Center => offset;
    internal override Vector3 Size => Vector3.zero;
    public Rigidbody2D attachedRigidbody => gameObject.InParent<Rigidbody2D>();
}
public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; internal override Vector3 Size => size; }
public class CircleCollider2D : Collider2D { public float radius = 0.5f; internal override Vector3 Size => new Vector3(radius * 2, radius * 2, 0); }
public class Collider : Shape
{
    public Vector3 center;
    internal override Vector3 Center => center;
    internal override Vector3 Size => Vector3.zero;
    public Rigidbody attachedRigidbody => gameObject.InParent<Rigidbody>();
}
public class BoxCollider : Collider { public Vector3 size = Vector3.one; internal override Vector3 Size => size; }

public class Collision2D
{
    public Collider2D collider;
    public GameObject gameObject => collider.gameObject;
    public Transform transform => collider.transform;
}
public class Collision
{
    public Collider collider;
    public GameObject gameObject => collider.gameObject;
    public Transform transform => collider.transform;
}

public struct RaycastHit
{
    public Collider collider;
    public Vector3 point;
    public float distance;
    public Transform transform => collider?.transform;
}
public struct RaycastHit2D
{
    public Collider2D collider;
    public Vector2 point;
    public float distance;
    public Transform transform => collider?.transform;
    public static implicit operator bool(RaycastHit2D h) => h.collider != null;
}

public static class Physics
{
    internal static HashSet<(Shape, Shape)> contacts = new HashSet<(Shape, Shape)>();
    static T[] All<T>() where T : Component => Engine.all.Where(g => g.activeInHierarchy && !g.IsAsset).SelectMany(g => g.comps).OfType<T>().ToArray();

    // Nearest hit along the ray (slab test); start inside a box counts at distance 0 only when inside is allowed.
    internal static T Cast<T>(Vector3 o, Vector3 d, float max, int dims, bool inside, out float dist) where T : Shape
    {
        d = d.normalized;
        T best = null; dist = max;
        foreach (var s in All<T>())
        {
            if (!s.On) continue;
            Bounds b = s.bounds;
            float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
            bool miss = false;
            if (s is CircleCollider2D circle)
            {
                // A circle is round: ray-circle intersection in the plane.
                float ox = o.x - b.center.x, oy = o.y - b.center.y, p = ox * d.x + oy * d.y, q = ox * ox + oy * oy - circle.radius * circle.radius;
                float root = (float)Math.Sqrt(Math.Max(p * p - q, 0));
                miss = p * p - q < 0;
                t0 = -p - root; t1 = -p + root;
            }
            else for (int i = 0; i < dims && !miss; i++)
            {
                float lo = b.min[i], hi = b.max[i];
                if (Math.Abs(d[i]) < 1e-9f) miss = o[i] < lo || o[i] > hi;
                else
                {
                    float a = (lo - o[i]) / d[i], c = (hi - o[i]) / d[i];
                    t0 = Math.Max(t0, Math.Min(a, c)); t1 = Math.Min(t1, Math.Max(a, c));
                }
            }
            if (miss || t0 > t1 || t1 < 0 || (t0 < 0 && !inside)) continue;
            float t = Math.Max(t0, 0);
            if (best == null ? t <= dist : t < dist) { best = s; dist = t; }
        }
        return best;
    }
    public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
    {
        var c = Cast<Collider>(ray.origin, ray.direction, maxDistance, 3, false, out float t);
        hit = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
        return c != null;
    }

    internal static void Step(float dt)
    {
        foreach (var r in All<Rigidbody2D>())
        {
            if (!r.isKinematic)
            {
                // Only forces added through AddForce move the body, and this stub applies no
                // gravity. In Unity, a dynamic Rigidbody2D falls under Physics2D.gravity times its
                // gravityScale.
                r.velocity += r.force / r.mass * dt;
                // Angular acceleration divides torque by mass here, whereas Unity divides it by
                // the body's moment of inertia.
                r.angularVelocity += r.torque / r.mass * dt;
                r.transform.position += (Vector3)(r.velocity * dt);
                var e = r.transform.eulerAngles; e.z += r.angularVelocity * dt; r.transform.eulerAngles = e;
            }
            r.force = Vector2.zero; r.torque = 0;
        }
        foreach (var r in All<Rigidbody>())
        {
            // No gravity is applied here either, whereas a Unity Rigidbody uses gravity by
            // default.
            if (!r.isKinematic) { r.velocity += r.force / r.mass * dt; r.transform.position += r.velocity * dt; }
            r.force = Vector3.zero;
        }
        var now = new HashSet<(Shape, Shape)>();
        Contacts(All<Collider2D>(), c => ((Collider2D)c).attachedRigidbody, "2D", now);
        Contacts(All<Collider>(), c => ((Collider)c).attachedRigidbody, "", now);
        contacts = now;
    }
    static void Contacts(Shape[] cs, Func<Shape, Component> body, string sfx, HashSet<(Shape, Shape)> now)
    {
        for (int i = 0; i < cs.Length; i++)
            for (int j = i + 1; j < cs.Length; j++)
            {
                Shape a = cs[i], b = cs[j];
                if (!a.On || !b.On) continue;
                Component ra = body(a), rb = body(b);
                if (ra == null && rb == null || ReferenceEquals(ra, rb)) continue;
                Bounds x = a.bounds, y = b.bounds;
                bool hit = true;
                // Overlap is only detected and reported here. Bodies are never pushed apart or
                // bounced, unlike with Unity's solver.
                for (int k = 0; k < (sfx == "" ? 3 : 2); k++) hit &= x.min[k] <= y.max[k] && y.min[k] <= x.max[k];
                if (!hit) continue;
                now.Add((a, b));
                bool fresh = !contacts.Contains((a, b));
                // Only Enter messages are sent for triggers and 3D collisions, and Enter or Stay
                // for 2D collisions. Unity also sends the matching Exit messages, plus
                // OnTriggerStay and 3D OnCollisionStay.
                if (a.isTrigger || b.isTrigger)
                {
                    if (fresh) { Msg(a, "OnTriggerEnter" + sfx, b); Msg(b, "OnTriggerEnter" + sfx, a); }
                }
                else if (sfx == "") { if (fresh) { Msg(a, "OnCollisionEnter", new Collision { collider = (Collider)b }); Msg(b, "OnCollisionEnter", new Collision { collider = (Collider)a }); } }
                else
                {
                    string m = fresh ? "OnCollisionEnter2D" : "OnCollisionStay2D";
                    Msg(a, m, new Collision2D { collider = (Collider2D)b }); Msg(b, m, new Collision2D { collider = (Collider2D)a });
                }
            }
    }
    static void Msg(Shape s, string m, object arg) => Engine.Send(new[] { s.gameObject }, m, arg, SendMessageOptions.DontRequireReceiver);
}

public static class Physics2D
{
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
    {
        var c = Physics.Cast<Collider2D>(origin, direction, distance, 2, true, out float t);
        return new RaycastHit2D { collider = c, distance = c ? t : 0, point = c ? origin + direction.normalized * t : Vector2.zero };
    }
}

public class WheelJoint2D : Behaviour { }
public class HingeJoint : Component { }

public class Camera : Behaviour
{
    public bool orthographic = true;
    public float orthographicSize = 5, fieldOfView = 60;
    public float aspect => (float)Screen.width / Screen.height;
    // Orthographic mapping around the camera's position, looking along +z.
    public Ray ScreenPointToRay(Vector3 p)
    {
        // The ray is always built as for an orthographic camera looking along +z, ignoring the
        // orthographic flag, fieldOfView and the camera's rotation. Unity casts perspective rays
        // for perspective cameras and follows the camera's rotation.
        Vector3 c = transform.position;
        return new Ray(new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
            c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z), Vector3.forward);
    }
}
