using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public abstract class PoolableMonoBehaviour : MonoBehaviour, IPoolable
{
    public IPool Pool { get; set; }
    public virtual void Begin() { throw new global::System.NotImplementedException(); }
    public virtual void Return() { throw new global::System.NotImplementedException(); }
}
