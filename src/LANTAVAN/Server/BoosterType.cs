using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server
{
    public enum BoosterType
    {
        Spatula,
        Firework,
        Pot,
        Matchbox,
        Swap,
        Airdrop,
        Multi,
        Blowtorch,
    }
}
