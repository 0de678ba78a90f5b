/*
 * Drives the landing screen. Start creates one panel per unlocked region, plus an ending panel
 * once every chapter is done. It then plays the chapter-intro scroll or restores the saved scroll
 * position, overlays friends on their furthest levels and schedules an event check. The scroll
 * position sits in a static field written as the state ends, so the next landing screen reopens
 * where the player left off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mediators;
using Mediators.Tutorial;
using LANTAVAN.Localization;
using LANTAVAN.EventSystem;
using Purchasing;
using UserInterface.Popups;
using UserInterface.Overlays;
using UserInterface.System;

namespace UserInterface.States
{
    public class LandingControl : UiControl
    {
        [SerializeField] private Transform _contentParent;
        [SerializeField] private LandingPanel _panelPrefab;
        [SerializeField] private GameObject _navbar;
        [SerializeField] private ScrollRect _scroller;
        [SerializeField] private Animator _restaurantButtonAnim;

        [SerializeField] private GameObject _endingPanelPrefab;

        /// <summary>
        /// Static so it survives this control being destroyed with its state.
        /// </summary>
        private static float _lastScroll = 0;

        [SerializeField] private float _planeFlyOffWait = 3.8f;
        [SerializeField] private float _planeFlyOffWaitPost = 1.7f;

        private Animator _scrollAnimator;

        public void TapOptions()
        {
            PopupMachine.Spawn(new OptionsPopup(true));
        }

        public void ButtonRestaurant()
        {
            StateMachine.LoadNewState(new RestaurantState());
        }

        private void Start()
        {
            // Completed regions plus the one in progress: 2 completed regions give 3 panels,
            // capped at chapterCount.
            int unlockedRegions = ProgressionMediator.GetCompletedRegions() + 1;
            int chapterCount = ChapterMediator.GetChapterAmount();

            List<LandingPanel> panels = new List<LandingPanel>();

            for (int i = 0; i < unlockedRegions; ++i)
            {
                if (i >= chapterCount) { break; }

                LandingPanel panel = Instantiate(_panelPrefab);
                panel.transform.SetParent(_contentParent, false);
                panel.Setup(i);
                panels.Add(panel);
            }

            // This exceeds chapterCount only when every chapter is completed.
            if (unlockedRegions > chapterCount)
            {
                GameObject endingPanel = Instantiate(_endingPanelPrefab);
                endingPanel.transform.SetParent(_contentParent, false);
            }

            // Feature Chapter Intro
            if (ChapterMediator.ShowChapterIntro)
            {
                // Cleared only after the panels ran Setup, which reads the flag to choose the full
                // stamp reveal; clearing it means the intro plays once.
                ChapterMediator.ShowChapterIntro = false;
                StartCoroutine(AnimateRegionChange());
            }

            // Current Behavior
            else
            {
                StartCoroutine(SetScrollToPosition());
            }

            RateRequestPopup.CheckRatePopup(false);

            // Friend data loads asynchronously; the guard drops results that arrive after this
            // control is destroyed.
            FriendMediator.RetrieveFriendData((result, friends) => {
                if (!result.Succeeded || this == null || friends == null || gameObject == null) { return; }

                for (int i = 0; i < friends.Count; ++i)
                {
                    int count = friends[i].Data.Scores.Count;
                    if (count == 0) { continue; }

                    // The last score's index is taken as the friend's furthest level: 23 scores
                    // give level 22, which with 10 levels per chapter lands on panel 2. Friends
                    // past the shown regions are skipped.
                    count -= 1;
                    int index = count / ProgressionMediator.LevelsPerChapter;

                    if (index >= panels.Count) { continue; }

                    panels[index].OverlayFriend(friends[i], count);
                }
            });

            StartCoroutine(DelayEventCheck());

            // The handler unsubscribes itself, so only the next state change is recorded.
            StateMachine.OnStateEnding += CacheScrollPosition;
        }

        private IEnumerator SetScrollToPosition()
        {
            // Waiting for the end of the frame lets the content lay out the new panels before the
            // position is set.
            yield return new WaitForEndOfFrame();

            _scroller.verticalNormalizedPosition = _lastScroll;
        }

        private IEnumerator AnimateRegionChange()
        {
            yield return new WaitForEndOfFrame();

            // One panel step in normalized scroll terms: 5 children give 0.25. The view starts one
            // step from 0, waits out the plane fly-off, eases to 0 over 1.8 seconds, then checks
            // the post-region-change tutorial step.
            float panels = _contentParent.childCount;
            float offset = 1 / (panels - 1);

            _scroller.verticalNormalizedPosition = offset;

            yield return new WaitForSeconds(_planeFlyOffWait);

            float startTime = Time.time;
            float span = 1.8f;

            float p = 0;
            AnimationCurve curve = AnimationCurve.EaseInOut(0, 0, 1, 1);
            while (p < 1f)
            {
                p = Mathf.Clamp01((Time.time - startTime) / span);
                p = curve.Evaluate(p);

                float pos = Mathf.Lerp(offset, 0, p);

                _scroller.verticalNormalizedPosition = pos;

                yield return null;
            }

            yield return new WaitForSeconds(_planeFlyOffWaitPost);

            TutorialMediator.CheckForStep(GamePosition.PostRegionChange);
        }

        private void HideNavbar()
        {
            if (_navbar == null) { return; }

            _navbar.SetActive(false);
        }

        public void OpenDebugPopup()
        {
            GameDebugPopup.SpawnSelf();
        }

        public void OpenTestPopup()
        {
            // Only the confirm button opens the debug popup; the close button is hidden, so the
            // reject button is the only other way out.
            PopupMachine.Spawn(new GenericPopup("Hey", "Wanna open the debug panel?")
                .AddButton("Nooooo", ButtonStyle.Reject)
                .AddButton("Yea Okay", ButtonStyle.Confirm, OpenDebugPopup)
                .HideCloseButton());
        }

        public void JiggleRestaurant(bool jiggle = true)
        {
            _restaurantButtonAnim.SetBool("Jiggle", jiggle);
        }

        private void CacheScrollPosition(IState state)
        {
            StateMachine.OnStateEnding -= CacheScrollPosition;

            _lastScroll = _scroller.verticalNormalizedPosition;
        }

        private IEnumerator DelayEventCheck()
        {
            yield return new WaitForSeconds(1.5f);

            EventMediator.CheckEventProgress();
        }
    }
}
