using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface
{
    public class NotificationsPopup : Popup
    {
        public NotificationsPopup() { throw new global::System.NotImplementedException(); }
    }
}
