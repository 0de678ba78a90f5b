/*
 * Keeps animators in lists by id; StartJiggle sets the "Jiggle" bool on every one registered under
 * that id. Entries are never removed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>Starts the jiggle animation of the objects registered under an id.</summary>
public static class GlobalJiggleTrigger
{
    private static Dictionary<string, List<Animator>> _registered = new Dictionary<string, List<Animator>>();

    public static void Register(string id, Animator animator)
    {
        if (!_registered.ContainsKey(id)) _registered[id] = new List<Animator>();
        _registered[id].Add(animator);
    }

    public static void StartJiggle(string id)
    {
        List<Animator> animators;
        if (!_registered.TryGetValue(id, out animators)) return;
        foreach (Animator animator in animators)
        {
            // Unity reports destroyed animators as null, so they are skipped here but stay in the
            // list.
            if (animator != null) animator.SetBool("Jiggle", true);
        }
    }
}
