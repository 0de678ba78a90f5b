using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader { get; set; }
        public void SetColor(string name, Color value) { throw new global::System.NotImplementedException(); }
    }
}
