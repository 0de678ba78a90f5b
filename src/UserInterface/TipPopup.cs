using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface
{
    public class TipPopup : Popup
    {
        public TipPopup(int index, CloseTrigger trigger, global::System.Action onRemove = null) { throw new global::System.NotImplementedException(); }
        public TipPopup(int index, CloseTrigger trigger, bool lockGameOnEntry, bool lockGameOnExit, global::System.Action onRemove = null) { throw new global::System.NotImplementedException(); }
    }
}
