/*
 * Plain copy of a server bundle record, detached from the Parse object, with lists that are never
 * null.
 */
namespace LANTAVAN.Server.Core.LocalData
{
    using System;
    using System.Collections.Generic;

    /// <summary>The local copy of a server bundle's description.</summary>
    public class AssetMetaData
    {
        public string Name;
        public string Description;
        public DateTime UpdatedAt;
        public List<string> Dependencies = new List<string>();
        public List<string> Platforms = new List<string>();

        public AssetMetaData() { }

        public AssetMetaData(ServerData.AssetMetaData serverMetaData)
        {
            Name = serverMetaData.Name;
            Description = serverMetaData.Description;
            // A server record without an update time gets DateTime.MinValue.
            UpdatedAt = serverMetaData.UpdatedAt.GetValueOrDefault();
            // Null server lists leave the local lists empty rather than null, and the items are
            // copied into the local lists, not shared with them.
            if (serverMetaData.Dependencies != null) Dependencies.AddRange(serverMetaData.Dependencies);
            if (serverMetaData.Platforms != null) Platforms.AddRange(serverMetaData.Platforms);
        }
    }
}
