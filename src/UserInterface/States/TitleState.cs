using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface.States
{
    public class TitleState : UiState
    {
        public TitleState() { throw new global::System.NotImplementedException(); }
    }
}
