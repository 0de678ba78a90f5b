// Stand-in for the Parse SDK's ParseCloud: calls a cloud function of the local backend and reads its answer
// as a T (an object row as the ParseObject subclass asked for).
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse
{
    public static class ParseCloud
    {
        public static Task<T> CallFunctionAsync<T>(string name, IDictionary<string, object> parameters)
        {
            return ParseServer.Answer(() =>
            {
                JToken result = ParseServer.Call(name, parameters);
                if (result == null || result.Type == JTokenType.Null) return default(T);
                if (typeof(ParseObject).IsAssignableFrom(typeof(T))) return (T)ParseObject.Create(typeof(T), (JObject)result);
                return result.ToObject<T>();
            });
        }
    }
}
