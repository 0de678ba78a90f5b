using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class ChipResources
{
    public Sprite GetSprite(int colorId) { throw new global::System.NotImplementedException(); }
    public Color GetScoreColor(int colorId) { throw new global::System.NotImplementedException(); }
}
