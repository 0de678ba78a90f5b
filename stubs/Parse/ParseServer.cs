// Stand-in for the Parse server: a local backend in a data folder on this machine (env PARSE_DATA_PATH, else
// "ParseData" beside Application.persistentDataPath). A class is the file <ClassName>.json (objectId -> fields
// with createdAt/updatedAt), users are the class "_User", the config is config.json (a flat JSON object), and
// cloud functions are registered here by name; FetchAnnouncement stands in for the game server's function.
// Also the SDK's ParseCloud (calls them) and ParseException (an error answered, with its Parse code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Parse;

public static class ParseServer
{
    static Dictionary<string, Func<JObject, JToken>> _functions;
    static List<Action> _held;

    /// <summary>While true the server holds every request unanswered; set false, it answers them.</summary>
    public static bool Stalled
    {
        get => _held != null;
        set
        {
            List<Action> held = _held;
            _held = value ? held ?? new List<Action>() : null;
            if (!value) held?.ForEach(answer => answer());
        }
    }

    public static string DataPath
    {
        get
        {
            string path = Environment.GetEnvironmentVariable("PARSE_DATA_PATH");
            if (string.IsNullOrEmpty(path)) path = Path.Combine(Application.persistentDataPath, "..", "ParseData");
            return Directory.CreateDirectory(path).FullName;
        }
    }

    static Dictionary<string, Func<JObject, JToken>> Functions => _functions ??= new() { { "FetchAnnouncement", FetchAnnouncement } };

    internal static Task<T> Answer<T>(Func<T> request)
    {
        var source = new TaskCompletionSource<T>();
        Action answer = () =>
        {
            T result;
            try { result = request(); }
            catch (Exception e) { source.SetException(e); return; }
            source.SetResult(result);
        };
        if (_held != null) _held.Add(answer);
        else answer();
        return source.Task;
    }

    internal static JObject Table(string className) => Read(className + ".json");

    internal static void Store(string className, JObject table) => File.WriteAllText(Path.Combine(DataPath, className + ".json"), table.ToString());

    internal static JObject Config() => Read("config.json");

    /// <summary>Every object of a class in stored order, each row with its objectId.</summary>
    internal static IEnumerable<JObject> Rows(string className)
    {
        foreach (JProperty p in Table(className).Properties())
        {
            var row = (JObject)p.Value;
            row["objectId"] = p.Name;
            yield return row;
        }
    }

    internal static JToken Call(string name, IDictionary<string, object> parameters)
    {
        if (!Functions.TryGetValue(name, out var function)) throw new ParseException(ParseException.ScriptFailed, "Invalid function: " + name);
        return function(parameters == null ? new JObject() : JObject.FromObject(parameters));
    }

    static JObject Read(string file)
    {
        file = Path.Combine(DataPath, file);
        return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
    }

    // The newest Announcement of the platform whose field named by Key is not among Value, or nothing.
    static JToken FetchAnnouncement(JObject parameters)
    {
        var seen = parameters["Value"].ToObject<List<string>>();
        string key = (string)parameters["Key"], platform = (string)parameters["Platform"];
        return Rows("Announcement").Where(r => (string)r["platform"] == platform && !seen.Contains((string)r[key]))
            .OrderByDescending(r => (DateTime?)r["createdAt"]).FirstOrDefault();
    }
}

public static class ParseCloud
{
    /// <summary>Calls a cloud function and reads its answer as a T (an object row as the ParseObject subclass asked for).</summary>
    public static Task<T> CallFunctionAsync<T>(string name, IDictionary<string, object> parameters) => ParseServer.Answer(() =>
    {
        JToken result = ParseServer.Call(name, parameters);
        if (result == null || result.Type == JTokenType.Null) return default;
        return typeof(ParseObject).IsAssignableFrom(typeof(T)) ? (T)ParseObject.Create(typeof(T), (JObject)result) : result.ToObject<T>();
    });
}

public class ParseException(int code, string message) : Exception(message)
{
    public const int ObjectNotFound = 101, ScriptFailed = 141, UsernameMissing = 200, PasswordMissing = 201, UsernameTaken = 202;

    public int Code => code;
}
