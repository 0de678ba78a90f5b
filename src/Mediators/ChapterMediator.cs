using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators
{
    public static class ChapterMediator
    {
        public static bool ShowChapterIntro { get; set; }
        public static int GetChapterAmount() { throw new global::System.NotImplementedException(); }
        public static string GetPostCardString(int regionId) { throw new global::System.NotImplementedException(); }
        public static string GetGridCard(int regionId) { throw new global::System.NotImplementedException(); }
        public static string GetChapterStamp(int regionId) { throw new global::System.NotImplementedException(); }
        public static string GetChapterName(int regionId) { throw new global::System.NotImplementedException(); }
    }
}
