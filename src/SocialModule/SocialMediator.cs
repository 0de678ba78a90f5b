using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace SocialModule
{
    public static class SocialMediator
    {
        public static bool LoggedInToFb() { throw new global::System.NotImplementedException(); }
    }
}
