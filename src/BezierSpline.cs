using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class BezierSpline : MonoBehaviour
{
    public Vector3 GetPoint(float t) { throw new global::System.NotImplementedException(); }
    public Vector3 GetVelocity(float t) { throw new global::System.NotImplementedException(); }
    public Vector3 GetDirection(float t) { throw new global::System.NotImplementedException(); }
}
