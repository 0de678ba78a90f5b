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
        Restart();
    }

    /// <summary>A new run of the program on the same install: the test's folders stay.</summary>
    protected static void Restart()
    {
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
                // What an explicit static constructor builds is kept as it is (it can't be run again).
                bool keep = t.TypeInitializer != null && (t.Attributes & TypeAttributes.BeforeFieldInit) == 0;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!f.IsLiteral && !f.IsInitOnly) _initial.Add(new KeyValuePair<FieldInfo, object>(f, keep ? new Kept(f.GetValue(null)) : f.GetValue(null)));
                }
            }
        }
        foreach (var pair in _initial)
        {
            object value = pair.Value;
            if (value is Kept kept)
            {
                value = kept.Value;
            }
            else if (value != null && !(value is string) && !value.GetType().IsValueType && !value.GetType().IsArray)
            {
                // A collection or object made by the field's initialiser: start again with a new one.
                ConstructorInfo ctor = value.GetType().GetConstructor(Type.EmptyTypes);
                value = ctor != null ? ctor.Invoke(null) : value;
            }
            pair.Key.SetValue(null, value);
        }
    }

    sealed class Kept
    {
        public readonly object Value;
        public Kept(object value) { Value = value; }
    }
}
