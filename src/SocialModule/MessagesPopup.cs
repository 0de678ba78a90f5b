using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace SocialModule
{
    public class MessagesPopup : UserInterface.System.Popup
    {
        public MessagesPopup(System.Action onClose) { throw new global::System.NotImplementedException(); }
    }
}
