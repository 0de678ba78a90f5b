using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class LevelProfile
{
    public int firstStarScore;
    public int secondStarScore;
    public int thirdStarScore;
    public FieldTarget target;
    public Limitation limitation;
    public int[] bombCount;
    public int[] colorMask;
    public int[] countOfEachTargetCount;
    public bool isHardLevel;
}
