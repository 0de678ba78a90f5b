// Stand-in for the Parse SDK's ParseObject: fields kept by their [ParseFieldName], saved to the local backend
// (ParseServer) under the class's [ParseClassName]; a ParseObject in a field is saved with it as a pointer and
// read back whole.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse;

[AttributeUsage(AttributeTargets.Class)]
public sealed class ParseClassNameAttribute(string className) : Attribute
{
    public string ClassName => className;
}

[AttributeUsage(AttributeTargets.Property)]
public sealed class ParseFieldNameAttribute(string fieldName) : Attribute
{
    public string FieldName => fieldName;
}

public class ParseObject
{
    readonly Dictionary<string, object> _fields = new Dictionary<string, object>();

    protected ParseObject() { }

    public string ObjectId { get; set; }
    public DateTime? CreatedAt { get; internal set; }
    public DateTime? UpdatedAt { get; internal set; }

    internal string ClassName => GetType().GetCustomAttribute<ParseClassNameAttribute>()?.ClassName ?? GetType().Name;

    protected T GetProperty<T>([CallerMemberName] string propertyName = null)
    {
        string key = FieldName(propertyName);
        if (!_fields.TryGetValue(key, out object value) || value == null) return default;
        if (value is T t) return t;
        var token = (JToken)value;
        if (typeof(ParseObject).IsAssignableFrom(typeof(T)))
            value = token.Type == JTokenType.Object ? Fetch(typeof(T), (string)token["className"], (string)token["objectId"]) : null;
        else
            value = token.ToObject<T>();
        _fields[key] = value;
        return value == null ? default : (T)value;
    }

    protected void SetProperty<T>(T value, [CallerMemberName] string propertyName = null) => _fields[FieldName(propertyName)] = value;

    public Task SaveAsync() => ParseServer.Answer(() => { Save(); return true; });

    internal void Save()
    {
        var data = new JObject();
        foreach (var pair in _fields) data[pair.Key] = Encode(pair.Value);
        OnSave(data);
        JObject table = ParseServer.Table(ClassName);
        DateTime now = DateTime.UtcNow;
        var row = ObjectId == null ? null : table[ObjectId] as JObject;
        if (row == null)
        {
            ObjectId ??= Guid.NewGuid().ToString("N").Substring(0, 10);
            CreatedAt = now;
            table[ObjectId] = row = new JObject { { "createdAt", now } };
        }
        foreach (JProperty p in data.Properties()) row[p.Name] = p.Value;
        row["updatedAt"] = now;
        UpdatedAt = now;
        ParseServer.Store(ClassName, table);
    }

    internal virtual void OnSave(JObject data) { }

    internal static object Create(Type type, JObject row)
    {
        var o = (ParseObject)Activator.CreateInstance(type, true);
        foreach (JProperty p in row.Properties())
        {
            if (p.Name == "objectId") o.ObjectId = (string)p.Value;
            else if (p.Name == "createdAt") o.CreatedAt = (DateTime?)p.Value;
            else if (p.Name == "updatedAt") o.UpdatedAt = (DateTime?)p.Value;
            else if (p.Name != "password") o._fields[p.Name] = p.Value;
        }
        return o;
    }

    static object Fetch(Type type, string className, string objectId)
    {
        if (ParseServer.Table(className)[objectId] is not JObject row) return null;
        row["objectId"] = objectId;
        return Create(type, row);
    }

    static JToken Encode(object value)
    {
        if (value is not ParseObject o) return value == null ? JValue.CreateNull() : JToken.FromObject(value);
        o.Save();
        return new JObject { { "__type", "Pointer" }, { "className", o.ClassName }, { "objectId", o.ObjectId } };
    }

    string FieldName(string propertyName)
    {
        for (Type t = GetType(); t != null; t = t.BaseType)
        {
            PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (p != null) return p.GetCustomAttribute<ParseFieldNameAttribute>()?.FieldName ?? propertyName;
        }
        return propertyName;
    }
}
