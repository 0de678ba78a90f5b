using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: its own persistent and Parse data folders, a new empty scene, and the game's
/// static state as it was when the program started.
/// </summary>
public abstract class TestWorld : IDisposable
{
    static List<KeyValuePair<FieldInfo, object>> _initial;

    protected readonly string Dir;

    protected TestWorld()
    {
        Dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Dir);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Dir, "persistent"));
        Environment.SetEnvironmentVariable("PARSE_DATA_PATH", Path.Combine(Dir, "parse"));
        ResetStatics();
        Engine.Reset();
    }

    public void Dispose()
    {
        try { Directory.Delete(Dir, true); } catch (IOException) { }
    }

    static void ResetStatics()
    {
        if (_initial == null)
        {
            _initial = new List<KeyValuePair<FieldInfo, object>>();
            var types = typeof(AnalyticsMediator).Assembly.GetTypes()
                .Concat(typeof(Parse.ParseObject).Assembly.GetTypes().Where(t => t.Namespace == null || !t.Namespace.StartsWith("UnityEngine")))
                .Where(t => !t.ContainsGenericParameters);
            foreach (Type t in types)
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!f.IsLiteral && !f.IsInitOnly) _initial.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
                }
            }
        }
        foreach (var pair in _initial)
        {
            object value = pair.Value;
            if (value != null && !(value is string) && !value.GetType().IsValueType && !value.GetType().IsArray)
            {
                // A collection or object made by the field's initialiser: start again with a new one.
                ConstructorInfo ctor = value.GetType().GetConstructor(Type.EmptyTypes);
                value = ctor != null ? ctor.Invoke(null) : value;
            }
            pair.Key.SetValue(null, value);
        }
    }
}
