using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators
{
    public class CelebrityHandler
    {
        public static CelebrityVisit VisitingCelebrity { get; set; }
        public static List<int> CelebsUnlocked { get; set; }
        public static void CelebrityStartCheck() { throw new global::System.NotImplementedException(); }
    }
}
