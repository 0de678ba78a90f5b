using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyDisplay : MonoBehaviour
{
    public void SetParticleSource(Vector3 worldPosition) { throw new global::System.NotImplementedException(); }
}
