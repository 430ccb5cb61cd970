// Stand-in for the Unity engine: Transform (hierarchy, position as parent position + local, Euler angles).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    internal Transform p;
    internal List<Transform> kids = new List<Transform>();
    Vector3 le;
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;

    public Transform parent { get => p; set => SetParent(value); }
    public void SetParent(Transform np, bool worldPositionStays = true)
    {
        if (ReferenceEquals(np, p)) return;
        Vector3 wp = position, we = eulerAngles;
        p?.kids.Remove(this);
        p = np;
        np?.kids.Add(this);
        if (worldPositionStays) { position = wp; eulerAngles = we; }
        if (Engine.depth == 0) Engine.Refresh(gameObject, true);
    }
    public Transform root => p == null ? this : p.root;
    public Transform FindChild(string n) => kids.Find(k => k.name == n);
    public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();

    public Vector3 position
    {
        // World position here is the parent's position plus the local one, ignoring parent
        // rotation and scale, and world Euler angles are summed axis by axis. Unity composes full
        // rotations and scales.
        get => p == null ? localPosition : p.position + localPosition;
        set => localPosition = p == null ? value : value - p.position;
    }
    static float N(float a) => (a % 360 + 360) % 360;
    public Vector3 localEulerAngles { get => le; set => le = new Vector3(N(value.x), N(value.y), N(value.z)); }
    public Vector3 eulerAngles
    {
        get => p == null ? le : new Vector3(N(p.eulerAngles.x + le.x), N(p.eulerAngles.y + le.y), N(p.eulerAngles.z + le.z));
        set => localEulerAngles = p == null ? value : value - p.eulerAngles;
    }
    public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }
    float Z => eulerAngles.z * Mathf.Deg2Rad;
    public Vector3 right => new Vector3(MathF.Cos(Z), MathF.Sin(Z), 0);
    public Vector3 up => new Vector3(-MathF.Sin(Z), MathF.Cos(Z), 0);

    // Moves in the object's own space (its z rotation only).
    public void Translate(Vector3 t) => position += right * t.x + up * t.y + new Vector3(0, 0, t.z);
    // Points +z at the target (yaw and pitch), as Unity does with world up.
    public void LookAt(Vector3 target)
    {
        Vector3 d = target - position;
        float h = MathF.Sqrt(d.x * d.x + d.z * d.z);
        eulerAngles = new Vector3(-MathF.Atan2(d.y, h) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
    }
    public void LookAt(Transform target) => LookAt(target.position);
}

