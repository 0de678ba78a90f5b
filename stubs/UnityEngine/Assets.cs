// Stand-in for Unity's assets and I/O: Resources (views are JSON files, see Views), text assets, sprites and
// textures (blank; a PNG's size is read), asset bundles (JSON), WWW (file:// and loopback http), PlayerPrefs
// and Application (folders chosen by GAME_DATA_PATH).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace UnityEngine;

public static class Resources
{
    internal static string Dir => Path.Combine(AppContext.BaseDirectory, "Resources");
    public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
    /// <summary>A view (path.json) as a template GameObject, a TextAsset (path.json/.txt/.bytes), or a blank
    /// placeholder for art (an image file); null when there is no such file.</summary>
    public static Object Load(string path, Type type)
    {
        string f = Path.Combine(Dir, path);
        if (type == typeof(TextAsset) || (type == typeof(Object) && !File.Exists(f + ".json")))
        {
            return Cached("t:" + path, () =>
            {
                // Only .json, .txt and .bytes files become text assets here, while Unity also
                // makes them from other text extensions such as .xml and .csv.
                string file = new[] { ".json", ".txt", ".bytes" }.Select(e => f + e).FirstOrDefault(File.Exists);
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            });
        }
        if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            var g = (GameObject)Cached("v:" + path, () => File.Exists(f + ".json") ? Views.Build(JObject.Parse(File.ReadAllText(f + ".json")), Path.GetFileName(path)) : null);
            return g == null || type == typeof(Object) || type == typeof(GameObject) ? g : (Object)g.GetComponent(type);
        }
        string dir = Path.GetDirectoryName(f);
        // Any other type, such as a sprite, texture or audio clip, gives a blank object carrying
        // only the asset's name (null for components and abstract types), unlike Unity, which
        // loads the imported asset itself.
        return Directory.Exists(dir) && Directory.GetFiles(dir, Path.GetFileName(f) + ".*").Any() ? Views.Blank(type, Path.GetFileName(path)) : null;
    }
    static Object Cached(string key, Func<Object> make)
    {
        if (!Engine.Loaded.TryGetValue(key, out Object o) || !o) Engine.Loaded[key] = o = make();
        return o;
    }
}

/// <summary>Views (prefabs) as JSON: {"name","active","components":[{"type":"Full.Type.Name", field: value}],"children":[...]}.
/// "#a/b" is the object at that path below the root ("#" the root), "@Name" another view; as a GameObject,
/// Transform or the component of the field's type. Colours/vectors are arrays; enums by name.
/// A UnityEvent (Button "onClick"): ["#path:Type.Method", ...].</summary>
internal static class Views
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static Dictionary<string, Type> _types = new();

    internal static GameObject Build(JObject j, string name)
    {
        var todo = new List<KeyValuePair<Component, JObject>>();
        GameObject root = Make(j, name, todo);
        foreach (var p in todo)
            foreach (JProperty f in p.Value.Properties())
                if (f.Name != "type") Set(p.Key, f.Name, f.Value, root);
        return root;
    }

    static GameObject Make(JToken j, string name, List<KeyValuePair<Component, JObject>> todo)
    {
        var g = new GameObject((string)j["name"] ?? name, false) { _active = (bool?)j["active"] ?? true };
        foreach (JObject c in j["components"] ?? new JArray())
        {
            Type t = FindType((string)c["type"]);
            if (t == null) Debug.LogError("View " + name + ": no type " + c["type"]);
            else todo.Add(new KeyValuePair<Component, JObject>(g.GetComponent(t)?.GetType() == t ? g.GetComponent(t) : g.AddComponent(t), c));
        }
        foreach (JToken c in j["children"] ?? new JArray()) Make(c, "GameObject", todo).transform.SetParent(g.transform, false);
        return g;
    }

    internal static Type FindType(string name)
    {
        if (name == null) return null;
        if (!_types.TryGetValue(name, out Type t))
        {
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            t = asms.Select(a => a.GetType(name)).FirstOrDefault(x => x != null)
                ?? asms.Where(a => a.GetName().Name == "Game" || a == typeof(Object).Assembly)
                    .SelectMany(a => a.GetTypes()).FirstOrDefault(x => x.Name == name);
            _types[name] = t;
        }
        return t;
    }

    internal static void Set(object target, string name, JToken v, GameObject root)
    {
        Type t = target.GetType();
        FieldInfo f = null;
        for (Type b = t; b != null && f == null; b = b.BaseType) f = b.GetField(name, All | BindingFlags.DeclaredOnly);
        PropertyInfo p = f == null ? t.GetProperty(name, All) : null;
        Type type = f?.FieldType ?? p?.PropertyType;
        if (type == null || (p != null && !p.CanWrite))
        {
            Debug.LogWarning("View " + root.name + ": no field " + name + " on " + t.Name);
            return;
        }
        if (f != null && !Engine.Serialized(f)) Debug.LogWarning("View " + root.name + ": " + t.Name + "." + name + " is not serialized");
        object value;
        if (typeof(UnityEventBase).IsAssignableFrom(type))
        {
            var e = (UnityEventBase)(f != null ? f.GetValue(target) : p.GetValue(target)) ?? (UnityEventBase)Activator.CreateInstance(type, true);
            foreach (string s in v) AddCall(e, s, root);
            value = e;
        }
        else value = Convert(v, type, root);
        if (f != null) f.SetValue(target, value);
        else p.SetValue(target, value);
    }

    static void AddCall(UnityEventBase e, string s, GameObject root)
    {
        int colon = s.IndexOf(':'), dot = s.LastIndexOf('.');
        GameObject g = colon < 0 || dot < colon ? null : At(root, s.Substring(0, colon));
        Type t = g == null ? null : FindType(s.Substring(colon + 1, dot - colon - 1));
        Component c = t == null ? null : g.GetComponent(t);
        MethodInfo m = c == null ? null : Engine.Method(t, s.Substring(dot + 1), 0);
        if (m == null) Debug.LogError("View " + root.name + ": no call " + s);
        else e._calls.Add(new KeyValuePair<Object, MethodInfo>(c, m));
    }

    static GameObject At(GameObject root, string r)
    {
        if (r.StartsWith("@")) return Resources.Load<GameObject>(r.Substring(1));
        Transform t = r.Length <= 1 ? root.transform : root.transform.Find(r.Substring(1).Trim('/'));
        if (t == null) Debug.LogError("View " + root.name + ": nothing at " + r);
        return t?._go;
    }

    static object Convert(JToken v, Type type, GameObject root)
    {
        if (v.Type == JTokenType.Null) return null;
        if (v.Type == JTokenType.String && (typeof(Object).IsAssignableFrom(type) || type.IsInterface))
        {
            string s = (string)v;
            if (s.StartsWith("#") || s.StartsWith("@"))
            {
                GameObject g = At(root, s);
                return g == null || type.IsInstanceOfType(g) ? g : (object)g.GetComponent(type);
            }
            if (type == typeof(TextAsset)) return Resources.Load<TextAsset>(s);
            if (type == typeof(Material)) return new Material(Shader.Find(s));
            return Blank(type, s);
        }
        if (type.IsEnum && v.Type == JTokenType.String) return Enum.Parse(type, (string)v);
        if (v is JArray a)
        {
            Type e = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
            if (type.IsArray)
            {
                Array arr = Array.CreateInstance(e, a.Count);
                for (int i = 0; i < a.Count; i++) arr.SetValue(Convert(a[i], e, root), i);
                return arr;
            }
            if (e != null && typeof(IList).IsAssignableFrom(type))
            {
                var l = (IList)Activator.CreateInstance(type);
                foreach (JToken x in a) l.Add(Convert(x, e, root));
                return l;
            }
            if (type.IsValueType)
            {
                object o = Activator.CreateInstance(type);
                FieldInfo[] fs = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                for (int i = 0; i < Math.Min(fs.Length, a.Count); i++) fs[i].SetValue(o, Convert(a[i], fs[i].FieldType, root));
                return o;
            }
        }
        if (v is JObject jo && !typeof(Object).IsAssignableFrom(type) && type != typeof(object))
        {
            object o = Activator.CreateInstance(type, true);
            foreach (JProperty x in jo.Properties()) Set(o, x.Name, x.Value, root);
            return o;
        }
        return v.ToObject(type);
    }

    /// <summary>Missing art: a blank object of the asked type with that name.</summary>
    internal static Object Blank(Type type, string name)
    {
        Object o = type == typeof(Object) || type == typeof(GameObject) ? new GameObject(name, false)
            : type.IsAbstract || typeof(Component).IsAssignableFrom(type) ? null : (Object)Activator.CreateInstance(type, true);
        if (o != null) o.name = name;
        return o;
    }
}

public class TextAsset : Object
{
    byte[] _b;
    public TextAsset() : this("") { }
    public TextAsset(string text) { _b = Encoding.UTF8.GetBytes(text); }
    internal TextAsset(byte[] bytes) { _b = bytes; }
    public byte[] bytes => _b;
    public string text => Encoding.UTF8.GetString(_b).TrimStart('\uFEFF');
}

public class Sprite : Object
{
    /// <summary>
    /// The rect, pivot and pixelsPerUnit are ignored and the sprite has no image, unlike Unity,
    /// where they set the sprite's area, pivot and scale.
    /// </summary>
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
        new Sprite { name = texture?.name };
}

public class Texture : Object
{
    public virtual int width { get; set; }
    public virtual int height { get; set; }
}

public enum TextureFormat { RGB24 = 3 }

public sealed class Texture2D : Texture
{
    Texture2D() { }
    /// <summary>
    /// Only the size is kept, the format and mip chain are ignored and no pixels exist, unlike
    /// Unity, which allocates the texture's pixel data.
    /// </summary>
    public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
    {
        this.width = width;
        this.height = height;
    }
    /// <summary>Takes the size of a PNG; false for other data.</summary>
    public bool LoadImage(byte[] data)
    {
        // Only a PNG is accepted, and only its size is read, from the big-endian width and height
        // of the IHDR chunk at bytes 16 and 20, while Unity also decodes JPG data and loads the
        // pixels; a 640-pixel-wide PNG has 00 00 02 80 at byte 16, so width becomes 640.
        if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
        width = BE(data, 16);
        height = BE(data, 20);
        return true;
    }
    static int BE(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
}

/// <summary>A bundle file is a JSON object mapping each asset's lower-case path to a view, or to null for a
/// blank placeholder (a string value is a text asset).</summary>
public sealed class AssetBundle : Object
{
    JObject _a;
    Dictionary<string, Object> _loaded = new();

    public static AssetBundle LoadFromFile(string path)
    {
        if (File.Exists(path)) return LoadFromMemory(File.ReadAllBytes(path), Path.GetFileName(path));
        Debug.LogError("Unable to open archive file: " + path);
        return null;
    }
    internal static AssetBundle LoadFromMemory(byte[] binary, string name)
    {
        try { return new AssetBundle { _a = JObject.Parse(Encoding.UTF8.GetString(binary)), name = name }; }
        catch (Exception) { Debug.LogError("Failed to read data for the AssetBundle '" + name + "'."); return null; }
    }

    public string[] GetAllAssetNames() => _a.Properties().Select(p => p.Name.ToLowerInvariant()).ToArray();
    string Key(string name) => _a.Properties().Select(p => p.Name).FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase)
        || string.Equals(Path.GetFileNameWithoutExtension(k), name, StringComparison.OrdinalIgnoreCase));
    public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
    public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
    public Object LoadAsset(string name, Type type)
    {
        string k = Key(name);
        if (k == null) return null;
        string n = Path.GetFileNameWithoutExtension(k);
        JToken j = _a[k];
        bool view = j is JObject && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type));
        string key = view ? k : k + "|" + type.FullName;
        if (!_loaded.TryGetValue(key, out Object o) || !o)
            _loaded[key] = o = view ? Views.Build((JObject)j, n)
                : j.Type == JTokenType.String && (type == typeof(TextAsset) || type == typeof(Object)) ? new TextAsset((string)j) { name = n }
                : Views.Blank(type, n);
        return o is GameObject g && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : o;
    }
    public Object[] LoadAllAssets() => _a.Properties().Select(p => LoadAsset(p.Name)).ToArray();
    public void Unload(bool unloadAllLoadedObjects)
    {
        if (unloadAllLoadedObjects)
            foreach (Object o in _loaded.Values) if (o) Engine.Kill(o);
        _destroyed = true;
    }
}

/// <summary>Reads file:// addresses (done on the next frame) and http(s) on this machine (127.0.0.1/localhost,
/// waited for on the next frame); other hosts are unreachable here.</summary>
public sealed class WWW : CustomYieldInstruction
{
    static HttpClient _http;
    readonly long _frame = Engine.Frame;
    Task<byte[]> _task;
    byte[] _bytes;
    string _error;
    bool _done;
    AssetBundle _bundle;

    public WWW(string url)
    {
        this.url = url;
        // Only loopback http(s) and file addresses are fetched, and any other host fails with an
        // error, unlike Unity's WWW, which reaches remote servers.
        if (!Uri.TryCreate(url, UriKind.Absolute, out Uri u)) _error = "Malformed URL: " + url;
        else if (u.Scheme.StartsWith("http") && u.IsLoopback) _task = Get(u);
        else if (!u.IsFile) _error = "Cannot resolve destination host";
    }
    static async Task<byte[]> Get(Uri u)
    {
        HttpResponseMessage r = await (_http ??= new HttpClient()).GetAsync(u);
        if (!r.IsSuccessStatusCode) throw new HttpRequestException((int)r.StatusCode + " " + r.ReasonPhrase);
        return await r.Content.ReadAsByteArrayAsync();
    }
    void Poll()
    {
        if (_done || Engine.Frame <= _frame) return;
        _done = true;
        if (_error != null) return;
        try { _bytes = _task != null ? _task.GetAwaiter().GetResult() : File.ReadAllBytes(new Uri(url).LocalPath); }
        catch (Exception e) { _error = _task != null ? e.Message : "Couldn't open file " + new Uri(url).LocalPath; }
    }
    public string url { get; }
    public bool isDone { get { Poll(); return _done; } }
    /// <summary>
    /// Progress jumps from 0 to 1 here, while Unity reports the fraction received during the
    /// download.
    /// </summary>
    public float progress => isDone ? 1 : 0;
    public string error { get { Poll(); return _done ? _error : null; } }
    public byte[] bytes { get { Poll(); return _bytes ?? new byte[0]; } }
    public AssetBundle assetBundle => _bundle ?? (_bundle = isDone && _bytes != null ? AssetBundle.LoadFromMemory(_bytes, Path.GetFileName(new Uri(url).LocalPath)) : null);
    public override bool keepWaiting => !isDone;
}

/// <summary>Kept in persistentDataPath/PlayerPrefs.json, written on each change.</summary>
public static class PlayerPrefs
{
    static JObject _p;
    static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
    static JObject P => _p ?? (_p = System.IO.File.Exists(File) ? JObject.Parse(System.IO.File.ReadAllText(File)) : new JObject());
    internal static void Reset() => _p = null;
    static JToken Get(string key, JTokenType t) => P[key] is JValue v && v.Type == t ? v : null;
    public static int GetInt(string key, int defaultValue = 0) => (int?)Get(key, JTokenType.Integer) ?? defaultValue;
    public static void SetInt(string key, int value) => Put(key, value);
    static void Put(string key, JToken value)
    {
        P[key] = value;
        // Each change is written to disk at once, while Unity keeps changes in memory until Save
        // is called or the application quits.
        Save();
    }
    public static void Save() => System.IO.File.WriteAllText(File, P.ToString());
}

public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public enum RuntimePlatform
{
    OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer,
    WSAPlayerX86, WSAPlayerX64, WSAPlayerARM
}

/// <summary>persistentDataPath is the folder GAME_DATA_PATH names (default: a folder under the temp dir).
/// The settable members are stand-in settings for the host and tests; Engine.Reset restores them.</summary>
public static class Application
{
    public static string persistentDataPath
    {
        get
        {
            string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
            if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "game-data");
            Directory.CreateDirectory(p);
            return p;
        }
    }
    /// <summary>
    /// These are settable here so the host and tests can choose them, while in Unity all four are
    /// read-only.
    /// </summary>
    public static string streamingAssetsPath { get; set; }
    public static string absoluteURL { get; set; }
    public static NetworkReachability internetReachability { get; set; }
    public static RuntimePlatform platform { get; set; }
    /// <summary>
    /// Only logs the address, while Unity opens it in the browser or the app that handles it.
    /// </summary>
    public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

    internal static void Reset()
    {
        streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        absoluteURL = "";
        internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        platform = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
    }

    static Application() => Reset();
}
