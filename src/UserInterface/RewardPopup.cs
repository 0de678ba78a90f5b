using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface
{
    public class RewardPopup : Popup
    {
        public RewardPopup(string rewardId, global::System.Action onCollect, int amount) { throw new global::System.NotImplementedException(); }
    }
}
