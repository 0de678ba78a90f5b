// Stand-in for the Parse SDK's ParseObject: fields kept by their [ParseFieldName], saved to the local backend
// (ParseServer) under the class's [ParseClassName]; a ParseObject in a field is saved with it as a pointer and
// read back whole.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse
{
    public class ParseObject
    {
        private readonly Dictionary<string, object> _fields = new Dictionary<string, object>();

        protected ParseObject() { }

        public string ObjectId { get; set; }
        public DateTime? CreatedAt { get; internal set; }
        public DateTime? UpdatedAt { get; internal set; }

        internal string ClassName
        {
            get
            {
                var attribute = GetType().GetCustomAttribute<ParseClassNameAttribute>();
                return attribute != null ? attribute.ClassName : GetType().Name;
            }
        }

        protected T GetProperty<T>([CallerMemberName] string propertyName = null)
        {
            string key = FieldName(propertyName);
            object value;
            if (!_fields.TryGetValue(key, out value) || value == null) return default(T);
            if (value is T) return (T)value;
            var token = (JToken)value;
            if (typeof(ParseObject).IsAssignableFrom(typeof(T)))
                value = token.Type == JTokenType.Object ? Fetch(typeof(T), (string)token["className"], (string)token["objectId"]) : null;
            else
                value = token.ToObject<T>();
            _fields[key] = value;
            return value == null ? default(T) : (T)value;
        }

        protected void SetProperty<T>(T value, [CallerMemberName] string propertyName = null)
        {
            _fields[FieldName(propertyName)] = value;
        }

        public Task SaveAsync()
        {
            return ParseServer.Answer(() => { Save(); return true; });
        }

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
                ObjectId = ObjectId ?? Guid.NewGuid().ToString("N").Substring(0, 10);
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

        private static object Fetch(Type type, string className, string objectId)
        {
            var row = ParseServer.Table(className)[objectId] as JObject;
            if (row == null) return null;
            row["objectId"] = objectId;
            return Create(type, row);
        }

        private static JToken Encode(object value)
        {
            var o = value as ParseObject;
            if (o == null) return value == null ? JValue.CreateNull() : JToken.FromObject(value);
            o.Save();
            return new JObject { { "__type", "Pointer" }, { "className", o.ClassName }, { "objectId", o.ObjectId } };
        }

        private string FieldName(string propertyName)
        {
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p == null) continue;
                var attribute = p.GetCustomAttribute<ParseFieldNameAttribute>();
                return attribute != null ? attribute.FieldName : propertyName;
            }
            return propertyName;
        }
    }
}
