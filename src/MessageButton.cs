/*
 * Shows a badge on the messages button: the unread message count first, else "!" for unseen
 * events, else nothing. The badge is refreshed once messages load, and SetIndicator is handed to
 * the messages popup.
 */
using SocialModule;
using Mediators;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

public class MessageButton : MonoBehaviour
{
    public GameObject counter;
    public Text counterText;

    /// <summary>
    /// -1 means not loaded yet; otherwise 0 or 1 mirrors the stored PlayerPrefs value.
    /// </summary>
    private static int _unseenEvents = -1;

    public static bool UnseenEvents
    {
        get
        {
            if (_unseenEvents < 0)
            {
                // With no stored key the default -1 comes back, so the getter reports false and
                // reads PlayerPrefs again on the next call.
                _unseenEvents = PlayerPrefs.GetInt("UnseenEvents", _unseenEvents);
            }
            return _unseenEvents == 1;
        }
        set
        {
            _unseenEvents = value ? 1 : 0;
            PlayerPrefs.SetInt("UnseenEvents", _unseenEvents);
        }
    }

    public void Start()
    {
        MessageMediator.RetrieveMessages((result, shells) =>
        {
            // The callback can arrive after this object is destroyed; Unity's overloaded null
            // check on this catches that.
            if (this == null || !result.Succeeded || counter == null || shells == null) { return; }
            SetIndicator();
        });
    }

    private void SetIndicator()
    {
        if (this == null || counter == null) { return; }

        if (MessageMediator.UnreadMessages > 0)
        {
            counter.SetActive(true);
            counterText.text = MessageMediator.UnreadMessages.ToString();
        }

        else if (UnseenEvents)
        {
            counter.SetActive(true);
            counterText.text = "!";
        }

        else
        {
            counter.SetActive(false);
        }
    }

    public void OpenMessage()
    {
        PopupMachine.Spawn(new MessagesPopup(SetIndicator), true);

        AnalyticsMediator.FireEvent("General:Buttons:OpenedMessages");

        // Opening messages marks events as seen, and the setter writes that to PlayerPrefs.
        UnseenEvents = false;
    }
}
