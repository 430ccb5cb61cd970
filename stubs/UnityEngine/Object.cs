// Stand-in for the Unity engine: Object (Instantiate, Destroy), GameObject, Component, Behaviour, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
public class HideInInspector : Attribute { }
public class ExecuteInEditMode : Attribute { }

public class Object
{
    internal string _name;
    internal bool dead;
    public string name
    {
        get => this is Component c ? c.gameObject._name : _name;
        set { if (this is Component c) c.gameObject._name = value; else _name = value; }
    }
    public override string ToString() => name + " (" + GetType().FullName + ")";
    static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.dead;
    public static implicit operator bool(Object o) => Alive(o);
    public static bool operator ==(Object a, Object b) { bool x = Alive(a), y = Alive(b); return x && y ? ReferenceEquals(a, b) : x == y; }
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object o, float t = 0) { if (!ReferenceEquals(o, null)) Engine.doomed.Add((o, Engine.time + t)); }
    public static void DontDestroyOnLoad(Object o) { var g = o as GameObject ?? (o as Component)?.gameObject; if (g != null) g.transform.root.gameObject.keep = true; }
    public static Object Instantiate(Object o) => Clone(o);

    // Clones the whole hierarchy; fields, arrays, lists and events pointing inside it are pointed at the clones.
    static Object Clone(Object o)
    {
        var src = o as GameObject ?? (o as Component)?.gameObject;
        if (src == null) return (Object)o.MemberwiseClone();
        var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        var gos = src.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
        foreach (var g in gos) { map[g] = g.MemberwiseClone(); foreach (var c in g.comps) map[c] = c.MemberwiseClone(); }
        // Every field of the copies is carried over, including private and non-serialized ones,
        // and references to things outside the hierarchy stay shared. Unity's Instantiate copies
        // only serialized fields and leaves the rest at their initial values.
        foreach (var x in map.Values.ToArray())
            foreach (var f in Engine.Fields(x.GetType()))
            {
                var v = f.GetValue(x);
                if (v != null) f.SetValue(x, Remap(v, map));
            }
        foreach (var g in gos)
        {
            var k = (GameObject)map[g];
            k.assetFlag = k.keep = false;
            Engine.all.Add(k);
            foreach (var c in k.comps) if (c is MonoBehaviour b) b.awoken = b.started = b.live = false;
        }
        var root = (GameObject)map[src];
        root.transform.p = null;
        root.transform.localPosition = src.transform.position;
        root.transform.localEulerAngles = src.transform.eulerAngles;
        root._name = src._name + "(Clone)";
        if (Engine.depth == 0) Engine.Refresh(root, true);
        return (Object)map[o];
    }

    static object Remap(object v, Dictionary<object, object> map)
    {
        if (map.TryGetValue(v, out var m)) return m;
        if (v is Array a)
        {
            var n = (Array)a.Clone();
            if (!a.GetType().GetElementType().IsValueType)
                for (int i = 0; i < n.Length; i++) { var e = n.GetValue(i); if (e != null && map.TryGetValue(e, out var me)) n.SetValue(me, i); }
            return n;
        }
        if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
        {
            var n = (IList)Activator.CreateInstance(v.GetType());
            foreach (var e in l) n.Add(e != null && map.TryGetValue(e, out var me) ? me : e);
            return n;
        }
        if (v is UnityEvent ev) return ev.Copy(t => t != null && map.TryGetValue(t, out var mt) ? mt : t);
        return v;
    }
}

public sealed class GameObject : Object
{
    internal List<Component> comps = new List<Component>();
    internal bool self = true, assetFlag, keep;
    /// <summary>
    /// Any string is accepted as a tag here, while Unity throws when a tag not defined in its tag
    /// manager is assigned.
    /// </summary>
    public string tag = "Untagged";
    public Transform transform { get; internal set; }
    public GameObject gameObject => this;
    public GameObject() : this("New Game Object") { }
    public GameObject(string name, params Type[] types)
    {
        _name = name;
        transform = new Transform();
        transform.go = this;
        comps.Add(transform);
        Engine.all.Add(this);
        foreach (var t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
    }
    internal bool IsAsset => assetFlag || (transform.p != null && transform.p.gameObject.IsAsset);
    public bool activeSelf => self;
    public bool activeInHierarchy => self && (transform.p == null || transform.p.gameObject.activeInHierarchy);
    public void SetActive(bool v)
    {
        if (self == v) return;
        self = v;
        if (Engine.depth == 0) Engine.Refresh(this, true);
    }
    /// <summary>
    /// Only an exact name match is found here, while Unity's Find also accepts a slash-separated
    /// path through the hierarchy.
    /// </summary>
    public static GameObject Find(string name) =>
        Engine.all.FirstOrDefault(g => g._name == name && !g.IsAsset && g.activeInHierarchy);

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public Component AddComponent(Type t)
    {
        if (typeof(Transform).IsAssignableFrom(t)) return transform;
        var c = (Component)Activator.CreateInstance(t, true);
        c.go = this;
        comps.Add(c);
        if (Engine.depth == 0 && c is MonoBehaviour b) Engine.Refresh(b);
        return c;
    }
    public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default; }
    public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
    public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
    public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        var r = new List<T>();
        void Walk(GameObject g)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (var c in g.comps) if (c is T t) r.Add(t);
            foreach (var k in g.transform.kids) Walk(k.gameObject);
        }
        Walk(this);
        return r.ToArray();
    }
    internal T InParent<T>() where T : Component
    {
        for (var t = transform; t != null; t = t.p) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
        return null;
    }

    public void SendMessage(string m, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => Engine.Send(new[] { this }, m, arg, o);
    public void SendMessageUpwards(string m, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
    {
        var l = new List<GameObject>();
        for (var t = transform; t != null; t = t.p) l.Add(t.gameObject);
        Engine.Send(l, m, arg, o);
    }
    public void BroadcastMessage(string m, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) =>
        Engine.Send(GetComponentsInChildren<Transform>().Select(t => t.gameObject), m, arg, o);
}

public class Component : Object
{
    internal GameObject go;
    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public string tag { get => go.tag; set => go.tag = value; }
    public T GetComponent<T>() => go.GetComponent<T>();
    public Component GetComponent(Type t) => go.GetComponent(t);
    public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    public void SendMessage(string m, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => go.SendMessage(m, arg, o);
    public void SendMessageUpwards(string m, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => go.SendMessageUpwards(m, arg, o);
    public void BroadcastMessage(string m, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => go.BroadcastMessage(m, arg, o);
}

public class Behaviour : Component
{
    bool on = true;
    public bool enabled
    {
        get => on;
        set { if (on == value) return; on = value; if (Engine.depth == 0 && this is MonoBehaviour b) Engine.Refresh(b); }
    }
}
