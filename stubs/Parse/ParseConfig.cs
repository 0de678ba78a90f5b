// Stand-in for the Parse SDK's ParseConfig: the parameters of the local backend's config.json; GetAsync
// fetches them and keeps them as the current config (empty until then).
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse
{
    public class ParseConfig
    {
        private static ParseConfig _current;
        private readonly JObject _parameters;

        private ParseConfig(JObject parameters) { _parameters = parameters; }

        public static ParseConfig CurrentConfig { get { return _current ?? (_current = new ParseConfig(new JObject())); } }

        public static Task<ParseConfig> GetAsync()
        {
            return ParseServer.Answer(() => _current = new ParseConfig(ParseServer.Config()));
        }

        /// <summary>The parameter as a T; false when it is missing or not a T.</summary>
        public bool TryGetValue<T>(string key, out T result)
        {
            JToken token;
            result = default(T);
            if (!_parameters.TryGetValue(key, out token)) return false;
            try { result = token.ToObject<T>(); return true; }
            catch (Exception) { return false; }
        }
    }
}
