// Stand-in for the Parse SDK's ParseConfig: the parameters of the local backend's config.json; GetAsync
// fetches them and keeps them on the device as the current config (empty until the first fetch).
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse;

public class ParseConfig
{
    static ParseConfig _current;
    readonly JObject _parameters;

    ParseConfig(JObject parameters) { _parameters = parameters; }

    static string Kept => Path.Combine(UnityEngine.Application.persistentDataPath, "ParseCurrentConfig.json");

    public static ParseConfig CurrentConfig => _current ??= new ParseConfig(File.Exists(Kept) ? JObject.Parse(File.ReadAllText(Kept)) : new JObject());

    public static Task<ParseConfig> GetAsync() => ParseServer.Answer(() =>
    {
        JObject parameters = ParseServer.Config();
        Directory.CreateDirectory(Path.GetDirectoryName(Kept));
        File.WriteAllText(Kept, parameters.ToString());
        return _current = new ParseConfig(parameters);
    });

    /// <summary>The parameter as a T; false when it is missing or not a T.</summary>
    public bool TryGetValue<T>(string key, out T result)
    {
        result = default;
        if (!_parameters.TryGetValue(key, out JToken token)) return false;
        try { result = token.ToObject<T>(); return true; }
        catch (Exception) { return false; }
    }
}
