// Stand-in for Unity's object model: objects with "fake null", game objects, components, transforms,
// coroutines and scenes. The player loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal bool _destroyed;
    public virtual string name { get; set; }

    static bool Dead(Object o) => ReferenceEquals(o, null) || o._destroyed;
    public static implicit operator bool(Object exists) => !Dead(exists);
    public static bool operator ==(Object x, Object y) => ReferenceEquals(y, null) ? Dead(x) : ReferenceEquals(x, null) ? Dead(y) : ReferenceEquals(x, y);
    public static bool operator !=(Object x, Object y) => !(x == y);
    public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => _destroyed ? "null" : name + " (" + GetType().FullName + ")";
    internal virtual Object Dup() => (Object)MemberwiseClone();

    public static void Destroy(Object obj, float t = 0f) => Engine.Doom(obj, t);
    public static void DontDestroyOnLoad(Object target)
    {
        var t = (target as GameObject)?.transform ?? (target as Component)?.transform;
        // Any object marks its hierarchy's root as kept; Unity keeps only root objects (or
        // components on them) and warns otherwise.
        if (t != null) t.root._go._kept = true;
    }
    public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
    public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    public static Object FindObjectOfType(Type type) => Engine.Live(type).FirstOrDefault();
    public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live(typeof(T)).Cast<T>().ToArray();
}

public sealed class GameObject : Object
{
    internal List<Component> _comps = new();
    internal bool _active = true, _live, _kept;

    public GameObject(string name, params Type[] components) : this(name, true)
    {
        foreach (Type t in components) AddComponent(t);
    }
    internal GameObject(string name, bool live)
    {
        this.name = name;
        _comps.Add(new Transform { _go = this });
        if (live) { _live = true; Engine.Objects.Add(this); }
    }

    public Transform transform => (Transform)_comps[0];
    public GameObject gameObject => this;
    public bool activeSelf => _active;
    public bool activeInHierarchy => _active && (transform._parent == null || transform._parent._go.activeInHierarchy);
    public void SetActive(bool value)
    {
        if (_active == value) return;
        _active = value;
        Engine.Refresh(this);
    }

    public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
    public Component GetComponent(Type type) => _comps.FirstOrDefault(type.IsInstanceOfType);
    public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        var list = new List<T>();
        Collect(transform, includeInactive, list);
        return list.ToArray();
    }
    static void Collect<T>(Transform t, bool inactive, List<T> list)
    {
        if (!inactive && !t._go.activeInHierarchy) return;
        list.AddRange(t._go._comps.OfType<T>());
        foreach (Transform c in t._children) Collect(c, inactive, list);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public Component AddComponent(Type type)
    {
        if (typeof(Transform).IsAssignableFrom(type))
        {
            if (!type.IsInstanceOfType(transform)) ToRect();
            return transform;
        }
        foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            foreach (Type t in r.types)
                if (!t.IsAbstract && GetComponent(t) == null) AddComponent(t);
        var c = (Component)Activator.CreateInstance(type, true);
        c._go = this;
        _comps.Add(c);
        if (c is Behaviour b) Engine.Refresh(b);
        return c;
    }

    internal void ToRect()
    {
        Transform o = transform;
        var r = new RectTransform { _go = this, _parent = o._parent, _children = o._children, _pos = o._pos, _rot = o._rot, _scale = o._scale };
        foreach (Transform c in r._children) c._parent = r;
        if (o._parent != null) o._parent._children[o._parent._children.IndexOf(o)] = r;
        _comps[0] = r;
        o._destroyed = true;
    }

    public static GameObject Find(string name) => name.Contains("/") ? Engine.Find(name)
        : Engine.Objects.FirstOrDefault(g => g.name == name && !g._destroyed && g.activeInHierarchy);
}

public class Component : Object
{
    internal GameObject _go;
    internal bool _awoken, _on, _started;

    public GameObject gameObject => _go;
    public Transform transform => _go.transform;
    public override string name { get => _go?.name; set => _go.name = value; }
    public T GetComponent<T>() => _go.GetComponent<T>();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _go.GetComponentsInChildren<T>(includeInactive);
}

public class Behaviour : Component
{
    bool _enabled = true;
    public bool enabled
    {
        get => _enabled;
        set { if (_enabled == value) return; _enabled = value; Engine.Refresh(this); }
    }
    public bool isActiveAndEnabled => _on;
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCo(this, routine);
    public Coroutine StartCoroutine(string methodName, object value = null) =>
        Engine.StartCo(this, Engine.CallNamed(this, methodName, value) as IEnumerator);
}

public class Transform : Component, IEnumerable
{
    [NonSerialized] internal Transform _parent;
    [NonSerialized] internal List<Transform> _children = new();
    internal Vector3 _pos, _scale = Vector3.one;
    internal Quaternion _rot = Quaternion.identity;

    public Vector3 localPosition { get => _pos; set => _pos = value; }
    public Quaternion localRotation { get => _rot; set => _rot = value; }
    public Vector3 localScale { get => _scale; set => _scale = value; }
    /// <summary>
    /// Only a setter exists here, so the angles cannot be read back, unlike Unity's property, which
    /// has a getter.
    /// </summary>
    public Vector3 localEulerAngles { set => _rot = Quaternion.Euler(value); }
    public Vector3 lossyScale => _parent == null ? _scale : Vector3.Scale(_parent.lossyScale, _scale);
    public Vector3 position
    {
        get => _parent == null ? _pos : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, _pos);
        set => _pos = _parent == null ? value : Vector3.Scale(Inv(_parent.lossyScale), Quaternion.Inverse(_parent.rotation) * (value - _parent.position));
    }
    public Quaternion rotation
    {
        get => _parent == null ? _rot : _parent.rotation * _rot;
        set => _rot = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
    }
    static Vector3 Inv(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

    public Transform parent { get => _parent; set => SetParent(value); }
    public Transform root => _parent == null ? this : _parent.root;
    public int childCount => _children.Count;
    public Transform GetChild(int index) => _children[index];
    public void SetParent(Transform parent) => SetParent(parent, true);
    public void SetParent(Transform parent, bool worldPositionStays)
    {
        if (ReferenceEquals(parent, _parent)) return;
        Vector3 p = position, s = lossyScale;
        Quaternion r = rotation;
        _parent?._children.Remove(this);
        _parent = parent;
        parent?._children.Add(this);
        if (worldPositionStays)
        {
            position = p;
            rotation = r;
            _scale = parent == null ? s : Vector3.Scale(s, Inv(parent.lossyScale));
        }
        Engine.Refresh(_go);
    }
    public void SetSiblingIndex(int index)
    {
        if (_parent == null) return;
        _parent._children.Remove(this);
        _parent._children.Insert(Math.Max(0, Math.Min(index, _parent._children.Count)), this);
    }
    public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
    public Transform Find(string n)
    {
        Transform t = this;
        foreach (string part in n.Split('/'))
            if ((t = t._children.FirstOrDefault(c => c.name == part)) == null) return null;
        return t;
    }
    public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();
}

public sealed class RectTransform : Transform
{
    public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
    public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
    public Vector2 anchoredPosition { get; set; }
    public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
    public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
    public Rect rect
    {
        get
        {
            Vector2 p = _parent is RectTransform r ? r.rect.size : new Vector2(Screen.width, Screen.height);
            float w = sizeDelta.x + (anchorMax.x - anchorMin.x) * p.x, h = sizeDelta.y + (anchorMax.y - anchorMin.y) * p.y;
            return new Rect(-pivot.x * w, -pivot.y * h, w, h);
        }
    }
}

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public sealed class RequireComponent : Attribute
{
    internal Type[] types;
    public RequireComponent(params Type[] requiredComponents) { types = requiredComponents; }
}

public class YieldInstruction { }
public sealed class WaitForEndOfFrame : YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction
{
    internal float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal Stack<IEnumerator> stack = new();
    internal object wait;
    internal long frame;
    internal double until;
    internal bool done;
}
/// <summary>Waits while keepWaiting is true (checked each frame).</summary>
public abstract class CustomYieldInstruction : IEnumerator
{
    public abstract bool keepWaiting { get; }
    public object Current => null;
    public bool MoveNext() => keepWaiting;
    public void Reset() { }
}
