using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class PatronPlacement : MonoBehaviour
{
    public static PatronPlacement Instance { get; set; }
    public void ClearTransforms() { throw new global::System.NotImplementedException(); }
    public void AdjustPatronList() { throw new global::System.NotImplementedException(); }
}
