using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core.ServerData
{
    public class GameState : ServerObject
    {
        public GameState(LocalData.GameState localGameState) { throw new global::System.NotImplementedException(); }
        public void Populate(LocalData.GameState localGameState) { throw new global::System.NotImplementedException(); }
    }
}
