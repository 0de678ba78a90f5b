using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class DeepLinkMediator
{
    public static string GetDeepLinkMessage() { throw new global::System.NotImplementedException(); }
}
