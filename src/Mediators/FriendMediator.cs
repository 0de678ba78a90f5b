using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators
{
    public static class FriendMediator
    {
        public static void RetrieveFriendData(Action<SocialResult, List<SocialPlayer>> callback) { throw new global::System.NotImplementedException(); }
        public static void RetrieveProfilePicture(SocialUser user, Action<SocialResult, Texture2D> callback) { throw new global::System.NotImplementedException(); }
    }
}
