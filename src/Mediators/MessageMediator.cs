using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators
{
    public static class MessageMediator
    {
        public static int UnreadMessages { get; set; }
        public static void RetrieveMessages(Action<SocialResult, List<MessageShell>> callback) { throw new global::System.NotImplementedException(); }
    }
}
