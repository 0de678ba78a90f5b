// Stand-in for the Parse SDK's ParseConfig: the parameters of the local backend's config.json; GetAsync
// fetches them and keeps them as the current config (empty until then).
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse;

public class ParseConfig
{
    static ParseConfig _current;
    readonly JObject _parameters;

    ParseConfig(JObject parameters) { _parameters = parameters; }

    public static ParseConfig CurrentConfig => _current ??= new ParseConfig(new JObject());

    public static Task<ParseConfig> GetAsync() => ParseServer.Answer(() => _current = new ParseConfig(ParseServer.Config()));

    /// <summary>The parameter as a T; false when it is missing or not a T.</summary>
    public bool TryGetValue<T>(string key, out T result)
    {
        result = default;
        if (!_parameters.TryGetValue(key, out JToken token)) return false;
        try { result = token.ToObject<T>(); return true; }
        catch (Exception) { return false; }
    }
}
