using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators.Tutorial
{
    public enum GamePosition
    {
        Title,
        Landing,
        GameStart,
        InGame,
        WinPopup,
        PostGame,
        Restaurant,
        Celeb,
        SpecialDropped,
        RestaurantFromCelebWall,
        RestaurantFromCelebPopup,
        PostRegionChange,
    }
}
