using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators.Tutorial
{
    public static class TutorialDarkener
    {
        public static void Create(string id) { throw new global::System.NotImplementedException(); }
        public static void Remove() { throw new global::System.NotImplementedException(); }
    }
}
