using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour
{
    public static AudioController Instance { get; set; }
    public void PlaySound(string soundName, float volume = 1f, bool loop = false, float pitchVariance = 0.1f, float delay = 0f, float pitch = 1f, bool flag1 = false, bool flag2 = false, float extra = 0.2f) { throw new global::System.NotImplementedException(); }
}
