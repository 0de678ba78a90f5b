using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server
{
    public static class GameStateAssistant
    {
        public static List<int> Stars { get; set; }
        public static void UpdateVirtualGoods(BoosterType booster, int amount) { throw new global::System.NotImplementedException(); }
    }
}
