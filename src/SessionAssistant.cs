using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class SessionAssistant : MonoBehaviour
{
    public static SessionAssistant main;
    public int score;
    public int MovesRemaining { get; set; }
    public int[] countOfEachTargetCount;
}
