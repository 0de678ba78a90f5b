using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Parse
{
    public class ParseUser : ParseObject
    {
        public ParseUser() { throw new global::System.NotImplementedException(); }
        public string Username { get; set; }
    }
}
