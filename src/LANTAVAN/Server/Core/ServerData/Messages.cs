/*
 * Parse Messages record of unread and read entries, copied from the local Messages lists.
 */
namespace LANTAVAN.Server.Core.ServerData
{
    using System.Collections.Generic;
    using Parse;

    [ParseClassName("Messages")]
    public class Messages : ServerObject
    {
        public Messages()
        {
        }

        /// <summary>
        /// Both lists are copied so the server object holds its own. This copy happens only at
        /// construction; no method here refreshes it.
        /// </summary>
        public Messages(LocalData.Messages localMessages)
        {
            Unread = new List<string>(localMessages.Unread);
            Read = new List<string>(localMessages.Read);
        }

        [ParseFieldName("unread")]
        public List<string> Unread
        {
            get { return GetProperty<List<string>>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("read")]
        public List<string> Read
        {
            get { return GetProperty<List<string>>(); }
            set { SetProperty(value); }
        }
    }
}
