using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators
{
    public class FeedHandler : MonoBehaviour
    {
        public static FeedHandler Instance { get; set; }
        public void SetFreezeOnCurrent(bool freeze) { throw new global::System.NotImplementedException(); }
        public void TriggerContinuedFeed() { throw new global::System.NotImplementedException(); }
        public void TriggerFeedMessage(int messageId, bool force) { throw new global::System.NotImplementedException(); }
    }
}
