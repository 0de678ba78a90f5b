using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class Coroutiner : MonoBehaviour
{
    public static void WaitTimeThenAction(Action action, float seconds) { throw new global::System.NotImplementedException(); }
    public static void AsyncWithTimeout<T>(Action<Action<T>> asyncCall, Action<bool, T> onComplete, float timeOut) { throw new global::System.NotImplementedException(); }
}
