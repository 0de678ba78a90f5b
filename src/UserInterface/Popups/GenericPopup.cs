using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface.Popups
{
    public class GenericPopup : Popup
    {
        public GenericPopup(string title, string message) { throw new global::System.NotImplementedException(); }
        public GenericPopup AddButton(string label, ButtonStyle style, global::System.Action onClick = null) { throw new global::System.NotImplementedException(); }
        public GenericPopup HideCloseButton() { throw new global::System.NotImplementedException(); }
    }
}
