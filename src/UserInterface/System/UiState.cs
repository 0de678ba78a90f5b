using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.System
{
    public abstract class UiState : IState
    {
        public virtual string SceneToLoad { get; set; }
        protected virtual string UiToLoad { get; set; }
        protected virtual string SoundPackageToLoad { get; set; }
        public virtual void BeginState() { throw new global::System.NotImplementedException(); }
        public virtual void Escape() { throw new global::System.NotImplementedException(); }
        public T GetControl<T>() where T : UiControl { throw new global::System.NotImplementedException(); }
    }
}
