using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core
{
    public interface IUser
    {
        string Username { get; set; }
    }
}
