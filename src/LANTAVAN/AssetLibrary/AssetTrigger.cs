using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using LANTAVAN.Server.Core.LocalData;

namespace LANTAVAN.AssetLibrary
{
    public static class AssetTrigger
    {
        public static bool IsBundleRequired(AssetMetaData metaData) { throw new global::System.NotImplementedException(); }
        public static bool IsBundleRequired(AssetMetaData metaData, bool flag, ref string triggerProductId, ref TriggerCondition triggerCondition) { throw new global::System.NotImplementedException(); }
        public enum TriggerCondition
        {
            Required,
        }
    }
}
