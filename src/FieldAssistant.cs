using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class FieldAssistant : MonoBehaviour
{
    public static FieldAssistant main;
    public int GetPlateCount() { throw new global::System.NotImplementedException(); }
    public int GetJellyCount() { throw new global::System.NotImplementedException(); }
}
