using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Mediators.Tutorial;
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

    /// <summary>Starts the game as the host does: its start component on a new object, then frames.</summary>
    protected static void StartGame(int frames = 2)
    {
        new GameObject("Start").AddComponent<GameStart>();
        Engine.Step(frames);
    }

    /// <summary>A player who has been through every tutorial set.</summary>
    protected static void PastTutorials()
    {
        TutorialMediator.CheckPointsCleared.AddRange(TutorialData.LinearSets.Concat(TutorialData.NonLinearSets).Select(s => s.Name));
    }

    /// <summary>Writes a file of the Parse stand-in's data folder.</summary>
    protected void Seed(string file, string json)
    {
        Directory.CreateDirectory(Path.Combine(Dir, "parse"));
        File.WriteAllText(Path.Combine(Dir, "parse", file), json);
    }

    /// <summary>Signs a player up on the server (who is then its current user).</summary>
    protected static void SignUp(LANTAVAN.Server.Core.LocalData.User local)
    {
        var user = new LANTAVAN.Server.Core.ServerData.User(local) { Password = "pw" };
        LANTAVAN.Server.ApiAssistant.SignUpUser(user, r => Xunit.Assert.True(r.isSuccessful));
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
