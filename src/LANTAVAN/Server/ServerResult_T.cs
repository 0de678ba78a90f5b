using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server
{
    public class ServerResult<T> : ServerResult
    {
        public ServerResult(ServerResult source) { throw new global::System.NotImplementedException(); }
        public T payload;
    }
}
