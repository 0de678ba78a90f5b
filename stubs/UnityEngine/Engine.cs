// Stand-in only, not part of Unity: the host's handle on the stand-in engine and its player loop (messages,
// coroutines, Instantiate, Destroy, scenes); also Debug, Time, Input, GUILayout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine;

public static class Engine
{
    /// <summary>The fixed time step of a frame: 60 frames a second.</summary>
    public const float FrameTime = 1f / 60f;

    /// <summary>Every line written to the log since the last Reset, in order. Warnings start with
    /// "Warning: ", errors with "Error: ", exceptions (also those thrown by scripts) with "Exception: ".</summary>
    public static List<string> LogLines { get; private set; } = new();

    internal static List<GameObject> Objects = new();
    internal static List<Coroutine> Cos = new();
    internal static Dictionary<string, Object> Loaded = new();
    internal static List<string> Gui = new(), LastGui = new();
    internal static HashSet<string> GuiTaps = new();
    internal static HashSet<KeyCode> Keys = new(), KeysDown = new();
    internal static long Frame;
    internal static double Now => Frame / 60.0;
    static List<KeyValuePair<Object, double>> _doomed = new();

    /// <summary>A new empty scene, time 0, an empty log, PlayerPrefs and persistentDataPath
    /// read anew from the folder that GAME_DATA_PATH names.</summary>
    public static void Reset()
    {
        // Live objects are each in Objects; templates only by their root.
        foreach (GameObject g in Objects.Concat(Loaded.Values.OfType<GameObject>().SelectMany(v => v.GetComponentsInChildren<Transform>(true).Select(t => t._go))))
        {
            g._destroyed = true;
            g._comps.ForEach(c => c._destroyed = true);
        }
        (Objects, Cos, Loaded, _doomed, LogLines, Gui, LastGui, GuiTaps, Keys) = (new(), new(), new(), new(), new(), new(), new(), new(), new());
        Frame = 0;
        PlayerPrefs.Reset();
        Application.Reset();
        Screen.SetResolution(1080, 1920, true);
    }

    /// <summary>Runs one frame of the player loop, or as many as asked.</summary>
    public static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++) OneFrame();
    }

    /// <summary>Runs frames for the given seconds of game time.</summary>
    public static void Run(float seconds) => Step((int)Math.Round(seconds / FrameTime));

    static void OneFrame()
    {
        Frame++;
        KeysDown = Keys;
        Keys = new();
        GameObject[] objs = Objects.ToArray();
        Each(objs, 2);
        Each(objs, 3);
        Resume(false);
        Each(objs, 4);
        Gui = new();
        // OnGUI is called once per frame here. Unity calls it once per GUI event, which means
        // several times per frame, including at least a layout pass and a repaint pass.
        Each(objs, 5);
        LastGui = Gui;
        GuiTaps.Clear();
        Resume(true);
        var due = _doomed.Where(p => p.Value <= Now + 1e-6).ToList();
        _doomed.RemoveAll(due.Contains);
        foreach (var p in due) Kill(p.Key);
    }

    /// <summary>Taps an active, interactable Button by its hierarchy path ("Root/Child/Button",
    /// roots by name, "(Clone)" may be left out), or a GUILayout.Button by its label (in the next
    /// frame), or presses a KeyCode by name (Input.GetKeyDown in the next frame). False when there is none.</summary>
    public static bool Tap(string pathOrLabel)
    {
        Button b = Find(pathOrLabel)?.GetComponent<Button>();
        if (b != null)
        {
            if (!b.enabled || !b.interactable) return false;
            try { b.onClick.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }
        if (LastGui.Contains("GUI button: " + pathOrLabel))
        {
            GuiTaps.Add(pathOrLabel);
            return true;
        }
        if (!char.IsLetter(pathOrLabel[0]) || !Enum.TryParse(pathOrLabel, out KeyCode k)) return false;
        Keys.Add(k);
        return true;
    }

    /// <summary>The active object at a hierarchy path ("(Clone)" may be left out; none that Destroy awaits), or null.</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Trim('/').Split('/');
        return Objects.ToArray().Where(g => g.transform._parent == null).Select(g => Down(g.transform, parts, 0)).FirstOrDefault(g => g != null);
    }

    static GameObject Down(Transform t, string[] p, int i)
    {
        GameObject g = t._go;
        if (g._destroyed || !g.activeInHierarchy || (g.name != p[i] && g.name != p[i] + "(Clone)") || _doomed.Exists(d => d.Key == g)) return null;
        if (i == p.Length - 1) return g;
        foreach (Transform c in t._children.ToArray())
            if ((g = Down(c, p, i + 1)) != null) return g;
        return null;
    }

    /// <summary>The screen as text: every active object by path, with its Text and GUI labels.</summary>
    public static string Describe()
    {
        var sb = new StringBuilder();
        foreach (GameObject g in Objects.ToArray())
            if (g.transform._parent == null) Describe(g.transform, "", sb);
        LastGui.ForEach(l => sb.AppendLine(l));
        return sb.ToString();
    }

    static void Describe(Transform t, string path, StringBuilder sb)
    {
        GameObject g = t._go;
        if (g._destroyed || !g.activeInHierarchy) return;
        sb.Append(path += g.name);
        Text text = g.GetComponent<Text>();
        if (text != null && text.enabled) sb.Append(" \"" + text.text + "\"");
        Button b = g.GetComponent<Button>();
        if (b != null) sb.Append(b.enabled && b.interactable ? " [button]" : " [button, off]");
        sb.AppendLine();
        foreach (Transform c in t._children) Describe(c, path + "/", sb);
    }

    internal static void Write(string line)
    {
        LogLines.Add(line);
        Console.WriteLine(line);
    }

    // ---- messages

    static readonly string[] Names = { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "OnGUI", "OnDisable", "OnDestroy" };
    static Dictionary<Type, MethodInfo[]> _msgs = new();

    internal static MethodInfo Method(Type t, string name, int args)
    {
        for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
        {
            MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            if (m != null) return m;
        }
        return null;
    }

    internal static object Call(Component c, int msg)
    {
        Type t = c.GetType();
        if (!_msgs.TryGetValue(t, out MethodInfo[] ms)) _msgs[t] = ms = Names.Select(n => Method(t, n, 0)).ToArray();
        return ms[msg] == null ? null : Invoke(ms[msg], c, null);
    }

    internal static object CallNamed(MonoBehaviour m, string name, object arg)
    {
        MethodInfo mi = Method(m.GetType(), name, arg == null ? 0 : 1);
        if (mi != null) return Invoke(mi, m, arg == null ? null : new[] { arg });
        Debug.LogError("No method " + name + " on " + m.GetType().Name);
        return null;
    }

    internal static object Invoke(MethodInfo m, object target, object[] args)
    {
        try { return m.Invoke(target, args); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
    }

    /// <summary>Invokes and lets the method's own exception through (events).</summary>
    internal static void Raise(MethodInfo m, object target)
    {
        try { m.Invoke(target, null); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
    }

    static void Each(GameObject[] objs, int msg)
    {
        foreach (GameObject g in objs)
            foreach (Component c in g._comps.ToArray())
            {
                if (!c._on || c._destroyed) continue;
                if (msg == 2 && !c._started)
                {
                    c._started = true;
                    if (Call(c, 2) is IEnumerator e) StartCo((MonoBehaviour)c, e);
                }
                else if (msg > 2 && c._started) Call(c, msg);
            }
    }

    /// <summary>Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object and enabled flag.</summary>
    internal static void Refresh(Behaviour b)
    {
        if (b._destroyed) return;
        if (Active(b._go) && !b._awoken)
        {
            b._awoken = true;
            Call(b, 0);
        }
        bool act = Active(b._go), want = act && b.enabled && !b._destroyed;
        if (want != b._on)
        {
            b._on = want;
            Call(b, want ? 1 : 6);
        }
        if (!act) Stop(b, c => true);
    }

    internal static void Refresh(GameObject g)
    {
        foreach (Component c in g._comps.ToArray())
            if (c is Behaviour b) Refresh(b);
        foreach (Transform t in g.transform._children.ToArray()) Refresh(t._go);
    }

    static bool Active(GameObject g) => g._live && !g._destroyed && g.activeInHierarchy;

    // ---- coroutines

    internal static Coroutine StartCo(MonoBehaviour m, IEnumerator e)
    {
        if (e == null) return null;
        if (!Active(m._go))
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
            return new Coroutine { done = true };
        }
        var co = new Coroutine { owner = m };
        co.stack.Push(e);
        Cos.Add(co);
        Run(co);
        return co;
    }

    static void Run(Coroutine co)
    {
        while (co.stack.Count > 0)
        {
            IEnumerator e = co.stack.Peek();
            bool more;
            try { more = e.MoveNext(); }
            catch (Exception x) { Debug.LogException(x); break; }
            if (co.done) return;
            if (!more) { co.stack.Pop(); continue; }
            object y = e.Current;
            if (y is IEnumerator n) { co.stack.Push(n); continue; }
            co.wait = y;
            co.frame = Frame;
            if (y is WaitForSeconds s) co.until = Now + s.seconds;
            return;
        }
        co.done = true;
    }

    static void Resume(bool endOfFrame)
    {
        foreach (Coroutine co in Cos.ToArray())
        {
            if (co.done) continue;
            if (!Active(co.owner._go) || co.owner._destroyed) { co.done = true; continue; }
            object w = co.wait;
            if (w is WaitForEndOfFrame ? endOfFrame
                : !endOfFrame && (w is Coroutine c ? c.done : co.frame < Frame && (!(w is WaitForSeconds) || Now >= co.until - 1e-6)))
                Run(co);
        }
        Cos.RemoveAll(c => c.done);
    }

    internal static void Stop(Behaviour owner, Func<Coroutine, bool> which)
    {
        foreach (Coroutine co in Cos)
            if (co.owner == owner && which(co)) co.done = true;
    }

    // ---- scene: Instantiate, Destroy, scenes, queries

    internal static IEnumerable<Object> Live(Type t)
    {
        foreach (GameObject g in Objects.ToArray())
        {
            if (g._destroyed || !g.activeInHierarchy) continue;
            if (t.IsInstanceOfType(g)) yield return g;
            foreach (Component c in g._comps.ToArray())
                if (t.IsInstanceOfType(c)) yield return c;
        }
    }

    internal static void Doom(Object o, float t)
    {
        if (o) _doomed.Add(new KeyValuePair<Object, double>(o, Now + t));
    }

    internal static void Kill(Object o)
    {
        if (o._destroyed) return;
        if (o is GameObject g)
        {
            foreach (Component c in g._comps.ToArray())
                if (!(c is Transform)) Kill(c);
            foreach (Transform t in g.transform._children.ToArray()) Kill(t._go);
            g._destroyed = g.transform._destroyed = true;
            g.transform._parent?._children.Remove(g.transform);
            Objects.Remove(g);
        }
        else if (o is Component c)
        {
            if (c is Transform) { Debug.LogError("Can't destroy Transform component."); return; }
            if (c is Behaviour b)
            {
                if (b._on) { b._on = false; Call(b, 6); }
                if (b._awoken) Call(b, 7);
                Stop(b, x => true);
            }
            c._destroyed = true;
            c._go._comps.Remove(c);
        }
        else o._destroyed = true;
    }

    internal static void LoadScene()
    {
        foreach (GameObject g in Objects.ToArray())
            if (g.transform._parent == null && !g._kept) Kill(g);
    }

    internal static Object Clone(Object o, Vector3? pos, Quaternion? rot)
    {
        if (!o) throw new ArgumentException("The Object you want to instantiate is null.");
        if (!(o is GameObject) && !(o is Component))
        {
            Object d = o.Dup();
            d.name = o.name + "(Clone)";
            return d;
        }
        var map = new Dictionary<Object, Object>();
        GameObject src = o as GameObject ?? ((Component)o)._go, root = Copy(src, map);
        foreach (var p in map)
            if (p.Key is Component) Fields(p.Key, p.Value, map);
        root.name = src.name + "(Clone)";
        if (pos.HasValue) root.transform.position = pos.Value;
        if (rot.HasValue) root.transform.rotation = rot.Value;
        Live(root);
        Refresh(root);
        return map[o];
    }

    static void Live(GameObject g)
    {
        g._live = true;
        Objects.Add(g);
        foreach (Transform t in g.transform._children) Live(t._go);
    }

    static GameObject Copy(GameObject s, Dictionary<Object, Object> map)
    {
        var g = new GameObject(s.name, false) { _active = s._active };
        if (s.transform is RectTransform) g.ToRect();
        map[s] = g;
        map[s.transform] = g.transform;
        foreach (Component c in s._comps.Skip(1))
        {
            var n = (Component)Activator.CreateInstance(c.GetType(), true);
            n._go = g;
            g._comps.Add(n);
            map[c] = n;
        }
        foreach (Transform t in s.transform._children)
        {
            Transform n = Copy(t._go, map).transform;
            n._parent = g.transform;
            g.transform._children.Add(n);
        }
        return g;
    }

    static readonly object Skip = new object();

    internal static bool Serialized(FieldInfo f) => !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && !f.IsLiteral && !f.IsStatic &&
        (f.DeclaringType.Namespace?.StartsWith("UnityEngine") == true || f.IsPublic || f.IsDefined(typeof(SerializeField)));

    static readonly Dictionary<Type, FieldInfo[]> _serialized = new();

    /// <summary>Copies the serialized fields (Unity's rule; every field of engine types) re-pointing references.</summary>
    static void Fields(object from, object to, Dictionary<Object, Object> map)
    {
        Type type = from.GetType();
        if (!_serialized.TryGetValue(type, out FieldInfo[] fields))
        {
            var list = new List<FieldInfo>();
            for (Type t = type; t != typeof(Component) && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(Serialized));
            _serialized[type] = fields = list.ToArray();
        }
        foreach (FieldInfo f in fields)
        {
            object v = Map(f.GetValue(from), map);
            if (v != Skip) f.SetValue(to, v);
        }
    }

    static object Map(object v, Dictionary<Object, Object> map)
    {
        // A null reference is copied as null here. Unity's Instantiate gives a null field of a
        // [Serializable] class type a new default instance in the clone.
        if (v == null || v is string || v.GetType().IsValueType) return v;
        if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
        if (v is UnityEventBase ev) return ev.Clone(map);
        Type t = v.GetType();
        if (v is Array a)
        {
            Array b = Array.CreateInstance(t.GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++) b.SetValue(Map(a.GetValue(i), map) is var x && x != Skip ? x : a.GetValue(i), i);
            return b;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var l = (IList)Activator.CreateInstance(t);
            foreach (object e in (IList)v) l.Add(Map(e, map) is var x && x != Skip ? x : e);
            return l;
        }
        if (v is Delegate || t.Namespace?.StartsWith("System") == true || !t.IsDefined(typeof(SerializableAttribute), false)) return Skip;
        object c = Activator.CreateInstance(t, true);
        Fields(v, c, map);
        return c;
    }
}

public static class Debug
{
    static string S(object m) => m == null ? "Null" : m.ToString();
    public static void Log(object message) => Engine.Write(S(message));
    public static void LogWarning(object message) => Engine.Write("Warning: " + S(message));
    public static void LogError(object message) => Engine.Write("Error: " + S(message));
    public static void LogException(Exception exception) => Engine.Write("Exception: " + exception);
}

public static class Time
{
    /// <summary>
    /// Derived from the frame count rather than real time: after Engine.Run(1), 60 frames have
    /// passed and this reads 1. Unity's Time.time follows the clock.
    /// </summary>
    public static float time => (float)Engine.Now;
    /// <summary>
    /// Always the fixed 1/60 step here, while Unity reports the measured duration of the last
    /// frame.
    /// </summary>
    public static float deltaTime => Engine.FrameTime;
}

/// <summary>
/// Only Escape is defined here. Unity's KeyCode has a member for every key, with Escape also at 27.
/// </summary>
public enum KeyCode { Escape = 27 }

public static class Input
{
    /// <summary>True in the frame after the host pressed the key (Engine.Tap of its name).</summary>
    public static bool GetKeyDown(KeyCode key) => Engine.KeysDown.Contains(key);
}

public sealed class GUILayoutOption { }

public static class GUILayout
{
    /// <summary>
    /// Records the text in Engine.Gui for Describe instead of drawing it, as Unity's immediate-mode
    /// GUI would.
    /// </summary>
    public static void Label(string text, params GUILayoutOption[] options) => Engine.Gui.Add("GUI label: " + text);
    /// <summary>
    /// Draws nothing. It returns true only in the frame after Engine.Tap named this exact label,
    /// and Remove makes that true happen just once. Unity returns true when the user clicks the
    /// drawn button.
    /// </summary>
    public static bool Button(string text, params GUILayoutOption[] options)
    {
        Engine.Gui.Add("GUI button: " + text);
        return Engine.GuiTaps.Remove(text);
    }
}
