// Stand-in for Unity's built-in components that only hold state for the scripts (nothing renders, animates
// or emits): Animator, Animation, ParticleSystem, renderers, materials, Camera, Screen.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
    Dictionary<string, bool> _p = new();
    public void SetBool(string name, bool value) => _p[name] = value;
    public bool GetBool(string name) => _p.TryGetValue(name, out bool v) && v;
    /// <summary>A trigger stays set (GetBool reads it) until reset; there is no state machine to consume it.</summary>
    public void SetTrigger(string name) => _p[name] = true;
}

/// <summary>Plays for clipLength seconds (a stand-in setting for the missing clip), from Play() or, with
/// playAutomatically, whenever it becomes enabled.</summary>
public sealed class Animation : Behaviour
{
    double _end;
    public bool playAutomatically { get; set; } = true;
    public float clipLength { get; set; } = 1;
    public bool isPlaying => isActiveAndEnabled && Engine.Now < _end;
    public bool Play()
    {
        _end = Engine.Now + clipLength;
        return true;
    }
    void OnEnable()
    {
        if (playAutomatically) Play();
    }
}

[RequireComponent(typeof(ParticleSystemRenderer))]
public sealed class ParticleSystem : Component
{
    public float duration { get; set; } = 5;
    public float startLifetime { get; set; } = 5;
    public uint randomSeed { get; set; }
    public bool playOnAwake { get; set; } = true;
    public bool isPlaying { get; private set; }
    public void Play(bool withChildren = true) => Each(withChildren, p => p.isPlaying = true);
    void Each(bool children, System.Action<ParticleSystem> a)
    {
        foreach (ParticleSystem p in children ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) a(p);
    }
}

public class Renderer : Component
{
    public string sortingLayerName { get; set; } = "Default";
    public int sortingOrder { get; set; }
    public Material[] sharedMaterials { get; set; } = new Material[0];
}

public class MeshRenderer : Renderer { }
public sealed class TrailRenderer : Renderer { }
public sealed class ParticleSystemRenderer : Renderer { }

public class Material : Object
{
    Dictionary<string, Color> _c = new();
    public Material(Shader shader) { this.shader = shader ?? new Shader { name = "Standard" }; name = this.shader.name; }
    public Material(Material source)
    {
        shader = source.shader;
        name = source.name;
        _c = new Dictionary<string, Color>(source._c);
    }
    Material() : this((Shader)null) { }
    internal override Object Dup() => new Material(this);
    public Shader shader { get; set; }
    public void SetColor(string name, Color value) => _c[name] = value;
    public Color GetColor(string name) => _c.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0);
}

public sealed class Shader : Object
{
    /// <summary>No shaders exist here: a named placeholder.</summary>
    public static Shader Find(string name) => new Shader { name = name };
}

public sealed class Camera : Behaviour
{
    public float orthographicSize { get; set; } = 5;
}

public static class Screen
{
    public static int width { get; private set; } = 1080;
    public static int height { get; private set; } = 1920;
    public static void SetResolution(int width, int height, bool fullscreen)
    {
        Screen.width = width;
        Screen.height = height;
    }
}
