using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core.LocalData
{
    public class AssetMetaData
    {
        public AssetMetaData(ServerData.AssetMetaData serverMetaData) { throw new global::System.NotImplementedException(); }
        public string Name;
        public string Description;
        public DateTime UpdatedAt;
        public List<string> Dependencies;
        public List<string> Platforms;
    }
}
