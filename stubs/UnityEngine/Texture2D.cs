using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { throw new global::System.NotImplementedException(); }
        public bool LoadImage(byte[] data) { throw new global::System.NotImplementedException(); }
    }
}
