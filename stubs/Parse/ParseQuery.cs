// Stand-in for the Parse SDK's ParseQuery: finds, counts or takes the first of a class's objects in the local
// backend that meet every constraint, up to a limit (100 unless set).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse;

public class ParseQuery<T>(string className) where T : ParseObject
{
    readonly List<Func<JObject, bool>> _constraints = new List<Func<JObject, bool>>();
    int _limit = 100;

    public ParseQuery<T> WhereEqualTo(string key, object value) => WhereContainedIn(key, new[] { value });

    public ParseQuery<T> WhereContainedIn<TIn>(string key, IEnumerable<TIn> values)
    {
        var tokens = values.Select(v => v == null ? JValue.CreateNull() : JToken.FromObject(v)).ToList();
        _constraints.Add(r => tokens.Any(t => JToken.DeepEquals(r[key], t)));
        return this;
    }

    public ParseQuery<T> Limit(int count)
    {
        _limit = count;
        return this;
    }

    public Task<List<T>> FindAsync() => ParseServer.Answer(() => Matches().Take(_limit).ToList());

    public Task<T> FirstAsync() => ParseServer.Answer(() => Matches().FirstOrDefault() ?? throw new ParseException(ParseException.ObjectNotFound, "No results matched the query."));

    public Task<int> CountAsync() => ParseServer.Answer(() => ParseServer.Rows(className).Count(Match));

    bool Match(JObject row) => _constraints.All(c => c(row));

    IEnumerable<T> Matches() => ParseServer.Rows(className).Where(Match).Select(r => (T)ParseObject.Create(typeof(T), r));
}
