// Stand-in for the Unity engine: MonoBehaviour, coroutines, Invoke, and the message/lifecycle machinery behind them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class YieldInstruction { }
public class Coroutine : YieldInstruction { }
public class WaitForEndOfFrame : YieldInstruction { }
public class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started, live;
    public static void print(object m) => Debug.Log(m);
    public void Invoke(string m, float t) => Engine.invokes.Add(new Engine.Inv { b = this, m = m, at = Engine.time + t, rate = -1 });
    public void InvokeRepeating(string m, float t, float rate) => Engine.invokes.Add(new Engine.Inv { b = this, m = m, at = Engine.time + t, rate = rate });
    public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.b == this);
    public void CancelInvoke(string m) => Engine.invokes.RemoveAll(i => i.b == this && i.m == m);
    public Coroutine StartCoroutine(IEnumerator e)
    {
        if (!gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
        var c = new Engine.Co { b = this, e = e };
        Engine.cos.Add(c);
        Engine.Step(c);
        // The returned handle is a new empty object with no link to the running coroutine. In
        // Unity, the handle identifies that coroutine, so code can pass it to StopCoroutine or
        // yield it to wait on it.
        return new Coroutine();
    }
}

// Engine state and the reflection calls that deliver Unity's messages.
internal static class Engine
{
    internal class Inv { public MonoBehaviour b; public string m; public double at; public float rate; }
    internal class Co { public MonoBehaviour b; public IEnumerator e; public int kind, frame; public double at; }
    internal static List<GameObject> all = new List<GameObject>();
    internal static List<Inv> invokes = new List<Inv>();
    internal static List<Co> cos = new List<Co>();
    internal static List<(Object o, double at)> doomed = new List<(Object, double)>();
    internal static int depth, frame;
    internal static double time, acc;
    const double Eps = 1e-4;

    static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
    internal static FieldInfo[] Fields(Type t)
    {
        if (!fields.TryGetValue(t, out var r))
        {
            var l = new List<FieldInfo>();
            for (var x = t; x != null && x != typeof(object); x = x.BaseType)
                l.AddRange(x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            fields[t] = r = l.ToArray();
        }
        return r;
    }
    static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
    static MethodInfo[] Methods(Type t, string n)
    {
        if (!methods.TryGetValue((t, n), out var r))
        {
            var l = new List<MethodInfo>();
            for (var x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
                l.AddRange(x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == n && m.GetParameters().Length <= 1));
            methods[(t, n)] = r = l.ToArray();
        }
        return r;
    }

    internal static void Log(Exception e)
    {
        if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
        var s = e.TargetSite;
        Debug.LogError(e.GetType().Name + ": " + e.Message + (s == null ? "" : " (at " + s.DeclaringType?.Name + "." + s.Name + ")"));
    }
    internal static void Safe(Action a) { try { a(); } catch (Exception e) { Log(e); } }

    // Calls a script method by name (private too) with 0 or 1 argument; IEnumerator results run as coroutines.
    internal static bool Call(MonoBehaviour b, string n, object arg = null, bool hasArg = false)
    {
        var ms = Methods(b.GetType(), n);
        if (ms.Length == 0) return false;
        var m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
        var ps = m.GetParameters();
        object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
        Safe(() => { if (m.Invoke(b, args) is IEnumerator e) b.StartCoroutine(e); });
        return true;
    }
    internal static void Send(IEnumerable<GameObject> gs, string n, object arg, SendMessageOptions o)
    {
        if (arg is SendMessageOptions so) { o = so; arg = null; } // the (name, options) overload
        bool found = false;
        foreach (var g in gs.ToArray())
            if (g.activeInHierarchy)
                foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b) found |= Call(b, n, arg, arg != null);
        if (!found && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + n + " has no receiver!");
    }

    internal static void Refresh(GameObject g, bool deep)
    {
        foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b) Refresh(b);
        if (deep) foreach (var k in g.transform.kids.ToArray()) Refresh(k.gameObject, true);
    }
    // Brings a behaviour's Awake/OnEnable/OnDisable in line with its object's state.
    internal static void Refresh(MonoBehaviour b)
    {
        var g = b.gameObject;
        bool Act() => !b.dead && g.activeInHierarchy && !g.IsAsset;
        if (Act() && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
        bool live = Act() && b.enabled;
        if (live != b.live) { b.live = live; Call(b, live ? "OnEnable" : "OnDisable"); }
        if (!Act()) cos.RemoveAll(c => c.b == b);
    }
    internal static void RefreshAll() { foreach (var g in all.ToArray()) if (!g.dead) Refresh(g, false); }

    internal static MonoBehaviour[] Behaviours() => all.ToArray().SelectMany(g => g.comps.ToArray()).OfType<MonoBehaviour>().ToArray();
    internal static void Run(MonoBehaviour[] bs, string n)
    {
        foreach (var b in bs)
        {
            if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            if (n != null && b.live) Call(b, n);
        }
    }

    internal static void Step(Co c)
    {
        bool more = false;
        Safe(() => more = c.e.MoveNext());
        if (!more) { cos.Remove(c); return; }
        var y = c.e.Current;
        c.frame = frame;
        // A yielded Coroutine, or any other object, falls to kind 0 here and resumes on the next
        // frame. Unity instead waits until a yielded Coroutine has finished.
        c.kind = y is WaitForSeconds ? 1 : y is WaitForEndOfFrame ? 2 : 0;
        if (y is WaitForSeconds w) c.at = time + w.s;
    }
    internal static void Resume(bool endOfFrame)
    {
        foreach (var c in cos.ToArray())
        {
            if (!cos.Contains(c)) continue;
            if (c.b.dead || !c.b.gameObject.activeInHierarchy) { cos.Remove(c); continue; }
            if (endOfFrame ? c.kind == 2 : c.kind == 0 && c.frame < frame || c.kind == 1 && c.frame < frame && time >= c.at - Eps) Step(c);
        }
    }
    internal static void RunInvokes()
    {
        foreach (var i in invokes.ToArray())
        {
            if (!invokes.Contains(i)) continue;
            if (i.b.dead) { invokes.Remove(i); continue; }
            if (time < i.at - Eps) continue;
            if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
            if (!Call(i.b, i.m)) Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.m + " couldn't be called.");
        }
    }

    internal static void Kill(Object o)
    {
        if (o.dead) return;
        if (o is GameObject g)
        {
            foreach (var k in g.transform.kids.ToArray()) Kill(k.gameObject);
            foreach (var c in g.comps.ToArray()) Kill(c);
            g.transform.p?.kids.Remove(g.transform);
            all.Remove(g);
        }
        else if (o is Component c)
        {
            // Destroying a behaviour here sends only OnDisable, and only if it was live. Unity
            // also sends OnDestroy to behaviours that had been awoken.
            if (c is MonoBehaviour b && b.live) { b.live = false; Call(b, "OnDisable"); }
            c.gameObject.comps.Remove(c);
        }
        o.dead = true;
    }
    internal static void RunDestroy()
    {
        foreach (var d in doomed.ToArray())
            if (time >= d.at - Eps) { doomed.Remove(d); Kill(d.o); }
    }
}
