using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core.LocalData
{
    public class Announcement
    {
        public void Populate(ServerData.Announcement serverAnnouncement) { throw new global::System.NotImplementedException(); }
        public UnityEngine.Texture2D FullScreen;
        public UnityEngine.Texture2D PopImage;
    }
}
