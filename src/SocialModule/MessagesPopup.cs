/*
 * Rebuilds the message list each time the popup shows, then marks every message read. OnShow
 * clones the hidden "Item" template once per message and names the clones Message0, Message1 and
 * so on, so that each one's text and "New" badge can be found by path under "List". "Empty" shows
 * when there are no messages. The close action, if one was given, runs from OnClose.
 */
using System.Collections.Generic;
using Mediators;
using UnityEngine;

namespace SocialModule
{
    /// <summary>
    /// Lists the player's messages and marks them read; the action runs when it closes.
    /// </summary>
    public class MessagesPopup : UserInterface.System.Popup
    {
        private readonly System.Action _onClose;

        public MessagesPopup(System.Action onClose)
        {
            _onClose = onClose;
        }

        protected override void OnShow()
        {
            // A null list of shells is treated as empty.
            List<MessageShell> shells = MessageMediator.Shells ?? new List<MessageShell>();
            Part("Empty").gameObject.SetActive(shells.Count == 0);

            for (int i = 0; i < shells.Count; ++i)
            {
                GameObject item = Object.Instantiate(Part("Item").gameObject);
                item.name = "Message" + i;
                item.transform.SetParent(Part("List"), false);
                item.SetActive(true);
                SetText("List/" + item.name + "/Text", shells[i].text);
                Part("List/" + item.name + "/New").gameObject.SetActive(!shells[i].read);
            }

            // This runs after the loop, so the New badges still show unread messages during this
            // viewing.
            MessageMediator.MarkAllRead();
        }

        protected override void OnClose()
        {
            if (_onClose != null) { _onClose(); }
        }
    }
}
