using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class CameraDrag : MonoBehaviour
{
    public void SetCameraBounds(int size, bool setMinPos = false, bool setMaxPos = false) { throw new global::System.NotImplementedException(); }
}
