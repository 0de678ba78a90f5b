using LANTAVAN.Localization;
using UnityEngine;
using UserInterface;

namespace Mediators
{
    /// <summary>
    /// The news feed: posts a feed message by id. While frozen (here or by the feed popup) the current
    /// message stays and only a forced message replaces it.
    /// </summary>
    public class FeedHandler : MonoBehaviour
    {
        public static FeedHandler Instance { get; private set; }

        private int _current = -1;
        private bool _frozen;

        private void Awake()
        {
            Instance = this;
        }

        public void SetFreezeOnCurrent(bool freeze)
        {
            _frozen = freeze;
        }

        /// <summary>Posts the current message again when the player comes back, unless frozen.</summary>
        public void TriggerContinuedFeed()
        {
            if (_frozen || TooterFeedPopUp.Freeze || _current < 0) { return; }

            Post();
        }

        public void TriggerFeedMessage(int messageId, bool force)
        {
            if ((_frozen || TooterFeedPopUp.Freeze) && !force) { return; }

            _current = messageId;
            Post();
        }

        private void Post()
        {
            Debug.Log("Feed: " + LocalizationMediator.Localize("feed" + _current));
        }
    }
}
