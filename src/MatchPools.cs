using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class MatchPools : MonoBehaviour
{
    public static MatchPools Instance { get; set; }
    public ScoreBubble GetScoreBubble() { throw new global::System.NotImplementedException(); }
}
