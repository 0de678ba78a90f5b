// Stand-in for UnityEvent: persistent calls (from views, cloned with them) and runtime listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events;

public delegate void UnityAction();

public abstract class UnityEventBase
{
    /// <summary>Persistent calls (from a view): a target and its method; cloned with the view.</summary>
    internal List<KeyValuePair<Object, MethodInfo>> _calls = new();
    internal UnityEventBase Clone(Dictionary<Object, Object> map)
    {
        var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
        e._calls = _calls.Select(c => new KeyValuePair<Object, MethodInfo>(map.TryGetValue(c.Key, out Object n) ? n : c.Key, c.Value)).ToList();
        return e;
    }
    protected void Fire()
    {
        foreach (var c in _calls.ToArray())
            if (c.Key) Engine.Raise(c.Value, c.Key);
    }
}

[Serializable]
public class UnityEvent : UnityEventBase
{
    UnityAction _a;
    public void AddListener(UnityAction call) => _a += call;
    public void Invoke()
    {
        Fire();
        _a?.Invoke();
    }
}
