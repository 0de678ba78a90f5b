using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { throw new global::System.NotImplementedException(); }
    }
}
