/*
 * Local announcement with its server id and image textures. Populate copies only the id and leaves
 * both textures unchanged.
 */
namespace LANTAVAN.Server.Core.LocalData
{
    using UnityEngine;

    public class Announcement
    {
        public string ObjectId;
        public Texture2D FullScreen;
        public Texture2D PopImage;

        public void Populate(ServerData.Announcement serverAnnouncement)
        {
            ObjectId = serverAnnouncement.ObjectId;
        }
    }
}
