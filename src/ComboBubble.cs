using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class ComboBubble : PoolableMonoBehaviour
{
    public void SetText(string text) { throw new global::System.NotImplementedException(); }
    public void SetText(int index) { throw new global::System.NotImplementedException(); }
}
