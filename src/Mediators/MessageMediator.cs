/*
 * Fetches the current user's record from the server, keeps its messages and builds Shells with
 * unread texts before read ones. MarkAllRead changes that kept copy and passes it to
 * SaveServerObject, so it only does anything after a successful RetrieveMessages.
 */
using System;
using System.Collections.Generic;
using LANTAVAN.Server;
using LANTAVAN.Server.Core.ServerData;

namespace Mediators
{
    /// <summary>
    /// The player's messages, kept on the server with the player.
    /// </summary>
    public static class MessageMediator
    {
        /// <summary>
        /// Holds the messages from the last successful fetch; MarkAllRead edits this object in
        /// place.
        /// </summary>
        private static Messages _messages;

        /// <summary>The messages last retrieved, unread first.</summary>
        public static List<MessageShell> Shells { get; private set; }

        public static int UnreadMessages
        {
            get { return _messages == null || _messages.Unread == null ? 0 : _messages.Unread.Count; }
        }

        public static void RetrieveMessages(Action<SocialResult, List<MessageShell>> callback)
        {
            User user = ApiAssistant.FetchCurrentUser();
            // With no current user nothing is fetched, and the callback gets a failure and a null
            // list.
            if (user == null)
            {
                callback(new SocialResult { Succeeded = false }, null);
                return;
            }

            ApiAssistant.FetchUser("username", user.Username, result =>
            {
                if (!result.isSuccessful || result.payload.Messages == null)
                {
                    callback(new SocialResult { Succeeded = false }, null);
                    return;
                }

                _messages = result.payload.Messages;
                Shells = new List<MessageShell>();
                AddShells(_messages.Unread, false);
                AddShells(_messages.Read, true);
                callback(new SocialResult { Succeeded = true }, Shells);
            });
        }

        /// <summary>Marks every message read and saves that on the server.</summary>
        public static void MarkAllRead()
        {
            // This also returns before any fetch, because UnreadMessages is 0 while _messages is
            // null, so the lines below never touch a null _messages or Shells.
            if (UnreadMessages == 0) { return; }

            // For example, unread [a, b] and read [c] become read [a, b, c] and an empty unread
            // list.
            List<string> read = new List<string>(_messages.Unread);
            if (_messages.Read != null) { read.AddRange(_messages.Read); }
            _messages.Read = read;
            _messages.Unread = new List<string>();
            Shells.ForEach(shell => shell.read = true);
            ApiAssistant.SaveServerObject(_messages);
        }

        private static void AddShells(List<string> texts, bool read)
        {
            if (texts == null) { return; }
            texts.ForEach(text => Shells.Add(new MessageShell { text = text, read = read }));
        }
    }
}
