// Stand-in for the Parse SDK's ParseQuery: finds, counts or takes the first of a class's objects in the local
// backend that meet every constraint, up to a limit (100 unless set).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse
{
    public class ParseQuery<T> where T : ParseObject
    {
        private readonly string _className;
        private readonly List<Func<JObject, bool>> _constraints = new List<Func<JObject, bool>>();
        private int _limit = 100;

        public ParseQuery(string className) { _className = className; }

        public ParseQuery<T> WhereEqualTo(string key, object value)
        {
            JToken token = value == null ? JValue.CreateNull() : JToken.FromObject(value);
            _constraints.Add(r => JToken.DeepEquals(r[key], token));
            return this;
        }

        public ParseQuery<T> WhereContainedIn<TIn>(string key, IEnumerable<TIn> values)
        {
            var tokens = values.Select(v => JToken.FromObject(v)).ToList();
            _constraints.Add(r => tokens.Any(t => JToken.DeepEquals(r[key], t)));
            return this;
        }

        public ParseQuery<T> Limit(int count)
        {
            _limit = count;
            return this;
        }

        public Task<List<T>> FindAsync()
        {
            return ParseServer.Answer(() => Matches().Take(_limit).ToList());
        }

        public Task<T> FirstAsync()
        {
            return ParseServer.Answer(() =>
            {
                T first = Matches().FirstOrDefault();
                if (first == null) throw new ParseException(ParseException.ObjectNotFound, "No results matched the query.");
                return first;
            });
        }

        public Task<int> CountAsync()
        {
            return ParseServer.Answer(() => ParseServer.Rows(_className).Count(Match));
        }

        private bool Match(JObject row) { return _constraints.All(c => c(row)); }

        private IEnumerable<T> Matches()
        {
            return ParseServer.Rows(_className).Where(Match).Select(r => (T)ParseObject.Create(typeof(T), r));
        }
    }
}
