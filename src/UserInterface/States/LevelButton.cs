/*
 * Shows one level on a chapter panel. Setting LevelIndex loads that level's prefab and redraws the
 * number, stars, lock state, hard or quest backing and focus from progression data. Entry and
 * focus effects follow LandingState.FromIndex: the button for the level just played replays its
 * stamp entry, and the next button waits for that stamp before pulsing. On any other arrival the
 * next button pulses at once with a tap hint. The pulse is hidden while any popup is open.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Mediators;
using UserInterface.Popups;
using UserInterface.System;

namespace UserInterface.States
{
    public class LevelButton : UiControl
    {
        [SerializeField] private Animator _animator;
        [SerializeField] private Text _displayIndex;

        [SerializeField] private Color _unlockedColor;
        [SerializeField] private Color _lockedColor;
        [SerializeField] private Color _hardColor;
        [SerializeField] private Color _questColor;

        [SerializeField] private GameObject _stamp;
        [SerializeField] private Image[] _stars;

        [SerializeField] private Button _button;

        [SerializeField] private GameObject _pulse;
        [SerializeField] private GameObject _tapTip;

        [SerializeField] private GameObject _hardBacking;
        [SerializeField] private GameObject _questBacking;

        [SerializeField] private float _stampWaitTime;

        private GameObject _pulseObj;
        private GameObject _tapTipObj;
        
        private LandingPanel _panel;
        private LevelPrefab _levelPrefab;

        [SerializeField] private GameObject _friendAvatar;
        [SerializeField] private Image _friendPic;

        public int LevelIndex
        {
            get
            {
                return _levelIndex;
            }

            // Every assignment, including through Init, reloads the level prefab and redraws the
            // whole button.
            set
            {
                _levelIndex = value;
                _levelPrefab = MatchMediator.GetLevelPrefab(_levelIndex);
                UpdateIndex();
            }
        }

        private int _levelIndex;

        private bool _isHard;
        private bool _isQuest;

        public void SetPanel(LandingPanel newPanel)
        {
            _panel = newPanel;
        }

        public void OpenLevel()
        {
            PopupMachine.Spawn(new StartLevelPopup(_levelIndex));
        }

        public void Init(int index)
        {
            LevelIndex = index;
        }

        private void UpdateIndex()
        {
            if (_displayIndex != null)
            {
                // Shown 1-based, so index 0 displays "1".
                _displayIndex.text = (_levelIndex + 1).ToString();
            }

            _isHard = _levelPrefab.profile.isHardLevel;
            _isQuest = MatchMediator.IsQuestLevel(_levelIndex);

            SetStars(ProgressionMediator.GetLevelStars(_levelIndex));
            // With 5 levels completed, index 5 is unlocked and focused as the next to play, index
            // 6 is locked, and indices 0 to 4 are finished.
            SetLocked(ProgressionMediator.GetCompletedLevels() < _levelIndex);

            if (ProgressionMediator.GetCompletedLevels() == _levelIndex)
            {
                SetAsFocused();
            }

            // Backings mark only levels not yet completed, with quest taking precedence over hard.
            if (ProgressionMediator.GetCompletedLevels() <= _levelIndex)
            {
                _hardBacking.SetActive(_isHard && !_isQuest);
                _questBacking.SetActive(_isQuest);
            }

            else
            {
                _hardBacking.SetActive(false);
                _questBacking.SetActive(false);
            }

            ShouldPlayEnter();
        }

        private void ShouldPlayEnter()
        {
            LandingState state = StateMachine.State as LandingState;

            if (state == null) { return; }

            // Only the button for the level the player just came from replays its entry.
            if (state.FromIndex == _levelIndex)
            {
                PlayEntry();
            }
        }

        private void Update()
        {
            // Only a focused button has a pulse, and it tracks popup state each frame: off while
            // any popup is active, back on when none is.
            if (_pulseObj == null) { return; }

            if (_pulseObj.activeSelf && PopupMachine.IsPopupActive)
            {
                _pulseObj.SetActive(false);
            }

            else if (!_pulseObj.activeSelf && !PopupMachine.IsPopupActive)
            {
                _pulseObj.SetActive(true);
            }
        }

        private void SetAsFocused()
        {
            LandingState state = StateMachine.State as LandingState;

            if (state == null) { return; }

            // Returning from the previous level means that button is playing its stamp entry, so
            // the pulse and tap hint wait _stampWaitTime. Index 0 has no previous level.
            if (state.FromIndex == _levelIndex - 1 && _levelIndex > 0)
            {
                _animator.SetBool("Tip", true);
                StartCoroutine(SetFocusFromStamp());
            }

            else
            {
                _pulseObj = Instantiate(_pulse);
                _pulseObj.transform.SetParent(transform, false);

                // The tap hint goes under a separate sibling holder, which the layout group
                // ignores and whose TrackPosition is pointed at this button. That keeps it from
                // taking a slot in the button row, and the holder starts at the button's position.
                GameObject parentHand = new GameObject("TapHandParent");
                LayoutElement elementLayout = parentHand.AddComponent<LayoutElement>();
                elementLayout.ignoreLayout = true;
                TrackPosition trackComponent = parentHand.AddComponent<TrackPosition>();

                trackComponent.tracking = this.transform;

                parentHand.transform.SetParent(this.transform.parent, false);
                parentHand.transform.position = transform.position;

                _tapTipObj = Instantiate(_tapTip);
                _tapTipObj.transform.SetParent(parentHand.transform, false);

                _animator.SetBool("Tip", true);
            }
        }

        private IEnumerator SetFocusFromStamp()
        {
            yield return new WaitForSeconds(_stampWaitTime);

            AudioController.Instance.PlaySound("FirstTimeSquareUnlocks");

            _pulseObj = Instantiate(_pulse);
            _pulseObj.transform.SetParent(transform, false);

            _tapTipObj = Instantiate(_tapTip);
            _tapTipObj.transform.SetParent(transform, false);
        }

        private void SetStars(int stars)
        {
            for (int i = 0; i < _stars.Length; ++i)
            {
                // Star i shows when stars > i, so 2 stars show the first two images.
                _stars[i].gameObject.SetActive(stars > i);
            }
        }

        private void SetLocked(bool isLocked)
        {
            _animator.SetBool("Locked", isLocked);

            _button.interactable = !isLocked;

            // Quest and hard colours replace the locked and unlocked colours, and quest wins when
            // both apply.
            if (_isHard || _isQuest)
            {
                _displayIndex.color = _isQuest ? _questColor : _hardColor;
            }

            else
            {
                _displayIndex.color = isLocked ? _lockedColor : _unlockedColor;
            }
        }

        private void PlayEntry()
        {
            _animator.SetTrigger("Enter");

            StartCoroutine(MapStampSounds(ProgressionMediator.GetLevelStars(_levelIndex)));
        }

        public void OverlayFriend(SocialPlayer friend)
        {
            _friendAvatar.SetActive(true);

            // The avatar appears at once; the picture fills in only if the download succeeds and
            // this button still exists.
            FriendMediator.RetrieveProfilePicture(friend.User, (result, texture) =>
            {
                if (!result.Succeeded || this == null || gameObject == null || texture == null) { return; }

                _friendPic.sprite = SpriteTools.SpriteFromTexture(texture);
                _friendPic.enabled = true;
            });
        }

        private IEnumerator MapStampSounds(int stars)
        {
            // The stamp sound plays 0.13 seconds in, then one sound per star at 0.2-second
            // intervals, up to three.
            yield return new WaitForSeconds(0.13f);

            AudioController.Instance.PlaySound("stamp");

            if (stars >= 1)
            {
                yield return new WaitForSeconds(0.2f);
                AudioController.Instance.PlaySound("Game_OneStar");
            }

            if (stars >= 2)
            {
                yield return new WaitForSeconds(0.2f);
                AudioController.Instance.PlaySound("Game_TwoStar");
            }

            if (stars >= 3)
            {
                yield return new WaitForSeconds(0.2f);
                AudioController.Instance.PlaySound("Game_ThreeStar");
            }
        }
    }
}
