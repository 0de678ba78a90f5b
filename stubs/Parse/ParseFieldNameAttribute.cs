// Stand-in for the Parse SDK: the attribute that names the server field behind a ParseObject property.
using System;

namespace Parse
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ParseFieldNameAttribute : Attribute
    {
        public ParseFieldNameAttribute(string fieldName) { FieldName = fieldName; }
        public string FieldName { get; }
    }
}
