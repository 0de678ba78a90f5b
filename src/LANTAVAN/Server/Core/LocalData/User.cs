using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core.LocalData
{
    public class User
    {
        public string Username;
        public string SocialNetworkId;
        public DateTime LastSession;
        public DateTime ModifiedAt;
        public GameState GameState;
        public Wallet Wallet;
        public Support Support;
        public Messages Messages;
    }
}
