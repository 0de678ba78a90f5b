using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Parse
{
    public class ParseObject
    {
        protected ParseObject() { throw new global::System.NotImplementedException(); }
        public string ObjectId { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        protected T GetProperty<T>([CallerMemberName] string propertyName = null) { throw new global::System.NotImplementedException(); }
        protected void SetProperty<T>(T value, [CallerMemberName] string propertyName = null) { throw new global::System.NotImplementedException(); }
    }
}
