using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class SpriteTools
{
    public static Sprite SpriteFromTexture(Texture2D texture) { throw new global::System.NotImplementedException(); }
}
