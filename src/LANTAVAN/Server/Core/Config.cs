using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core
{
    public class Config
    {
        public Config() { throw new global::System.NotImplementedException(); }
        public bool TryGetValue<T>(string key, out T result) { throw new global::System.NotImplementedException(); }
        public void Retrieve(Action<ServerResult> callback) { throw new global::System.NotImplementedException(); }
    }
}
