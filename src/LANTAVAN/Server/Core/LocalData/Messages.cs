/*
 * Local lists of unread and read message entries, both empty at first.
 */
namespace LANTAVAN.Server.Core.LocalData
{
    using System.Collections.Generic;

    public class Messages
    {
        public List<string> Unread = new List<string>();
        public List<string> Read = new List<string>();
    }
}
