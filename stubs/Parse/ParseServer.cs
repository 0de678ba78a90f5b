// Stand-in for the Parse server: a local backend in a data folder on this machine (env PARSE_DATA_PATH, else
// "ParseData" beside Application.persistentDataPath). A class is the file <ClassName>.json (objectId -> fields
// with createdAt/updatedAt), users are the class "_User", the config is config.json (a flat JSON object), and
// cloud functions are registered here by name; FetchAnnouncement stands in for the game server's function.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Parse
{
    public static class ParseServer
    {
        private static Dictionary<string, Func<JObject, JToken>> _functions;
        private static List<Action> _held;

        /// <summary>While true the server holds every request unanswered; set false, it answers them.</summary>
        public static bool Stalled
        {
            get { return _held != null; }
            set
            {
                List<Action> held = _held;
                _held = value ? held ?? new List<Action>() : null;
                if (!value && held != null) held.ForEach(answer => answer());
            }
        }

        public static string DataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PARSE_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Application.persistentDataPath, "..", "ParseData");
                Directory.CreateDirectory(path);
                return Path.GetFullPath(path);
            }
        }

        private static Dictionary<string, Func<JObject, JToken>> Functions
        {
            get { return _functions ?? (_functions = new Dictionary<string, Func<JObject, JToken>> { { "FetchAnnouncement", FetchAnnouncement } }); }
        }

        /// <summary>Registers a cloud function: it takes the call's parameters and answers a JSON value.</summary>
        public static void Define(string name, Func<JObject, JToken> function) { Functions[name] = function; }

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

        internal static JObject Table(string className) { return Read(className + ".json"); }

        internal static void Store(string className, JObject table) { File.WriteAllText(Path.Combine(DataPath, className + ".json"), table.ToString()); }

        internal static JObject Config() { return Read("config.json"); }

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
            Func<JObject, JToken> function;
            if (!Functions.TryGetValue(name, out function)) throw new ParseException(ParseException.ScriptFailed, "Invalid function: " + name);
            return function(parameters == null ? new JObject() : JObject.FromObject(parameters));
        }

        private static JObject Read(string file)
        {
            file = Path.Combine(DataPath, file);
            return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
        }

        // The newest Announcement of the platform whose field named by Key is not among Value, or nothing.
        private static JToken FetchAnnouncement(JObject parameters)
        {
            var seen = parameters["Value"].ToObject<List<string>>();
            string key = (string)parameters["Key"], platform = (string)parameters["Platform"];
            return Rows("Announcement").Where(r => (string)r["platform"] == platform && !seen.Contains((string)r[key]))
                .OrderByDescending(r => (DateTime?)r["createdAt"]).FirstOrDefault();
        }
    }
}
