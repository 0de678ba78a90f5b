/*
 * Builds one chapter panel of the landing map. Setup loads the region's art and labels, clones the
 * level buttons, totals the region's stars into a stamp rating and chooses how to reveal the
 * stamp. A static per-region list remembers the rating last shown, so a later Setup in the same
 * session can animate only the increase. On a first view, or when the chapter intro is pending for
 * the furthest finished region, the full stamp sequence runs instead, and it can end by flying the
 * plane off and opening the region intro popup. LandingControl calls Setup right after
 * instantiating the panel and later routes friend overlays through OverlayFriend.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LANTAVAN.Localization;
using LANTAVAN.AssetLibrary;
using Mediators;
using LANTAVAN.Server;
using Mediators.Tutorial;
using Tutorials;
using UserInterface.States;

public class LandingPanel : MonoBehaviour
{
    [SerializeField] private GameObject _levelButtonBase;
    [SerializeField] private Image _postcard;
    [SerializeField] private Image _gridCard;

    [SerializeField] private Text _location;
    [SerializeField] private Text _chapter;

    [SerializeField] private Image _stamp;
    [SerializeField] private Image[] _stars;
    [SerializeField] private ParticleSystem[] _starParticles;

    [SerializeField] private GameObject _stamper;
    [SerializeField] private Animator _flatStamp;
    [SerializeField] private ParticleSystem _stampBurst;

    [SerializeField] private LandingPlane _plane;
    [SerializeField] private GameObject _initialFlyIn;

    [SerializeField] private float _stampInitialWait = 1.0f;
    [SerializeField] private float _stampFallWait = 0.5f;
    [SerializeField] private float _stampFlyOffWait = 3.08f;
    [SerializeField] private float _stampStarSoundInitialWait = 0.75f;
    [SerializeField] private float _stampStarSoundWait = 0.15f;

    /// <summary>
    /// Static, so it outlives each panel instance. The index is the region, and -1 means no rating
    /// has been recorded yet.
    /// </summary>
    private static List<int> _lastPanelStars = new List<int>();

    private LevelButton[] _levelButtons;

    private int _regionId;
    private int _panelStars;

    public void Setup(int regionId)
    {
        _postcard.sprite = AssetLibraryAssistant.Load<Sprite>(ChapterMediator.GetPostCardString(regionId));
        _gridCard.sprite = AssetLibraryAssistant.Load<Sprite>(ChapterMediator.GetGridCard(regionId));

        _stamp.sprite = AssetLibraryAssistant.Load<Sprite>(ChapterMediator.GetChapterStamp(regionId));

        _location.text = LocalizationMediator.Localize(ChapterMediator.GetChapterName(regionId));
        _chapter.text = string.Format(LocalizationMediator.Localize("chapter"), regionId + 1);

        _regionId = regionId;

        CreateButtons();

        _panelStars = GetPanelStars();

        // Index of the last region whose levels are all completed: if LevelsPerChapter were 10,
        // then 20 or 25 completed levels both give 2 - 1 = 1.
        int furthestRegion = ProgressionMediator.GetCompletedLevels() / ProgressionMediator.LevelsPerChapter;
        furthestRegion -= 1;

        // -1 when this region has no recorded rating, which keeps the incremental branch from
        // running on a first view.
        int lastStarCount = GetLastStarCount(regionId);

        // Play full stamp effect
        if (ChapterMediator.ShowChapterIntro && _panelStars > 0 && regionId == furthestRegion)
        {
            StartCoroutine(StampMapComplete());
        }

        // Play incremental stamp effect
        else if (_panelStars > lastStarCount && lastStarCount >= 0)
        {
            StartCoroutine(StampMapUpdated(lastStarCount));
        }

        // Display final state
        else
        {
            SetStampState(_panelStars);
        }

        // Recorded after the branch is chosen, so the next Setup for this region compares against
        // what is shown now.
        SetLastStarCount(regionId, _panelStars);
    }

    private static int GetLastStarCount(int region)
    {
        if (region >= _lastPanelStars.Count)
        {
            return -1;
        }

        return _lastPanelStars[region];
    }

    private static void SetLastStarCount(int region, int count)
    {
        // Pads unrecorded regions with -1 so indexing by region stays valid; setting region 3 on
        // an empty list adds four entries.
        while (_lastPanelStars.Count <= region)
        {
            _lastPanelStars.Add(-1);
        }

        _lastPanelStars[region] = count;
    }

    public void OverlayFriend(SocialPlayer friend, int level)
    {
        // Converts the global level index to this panel's button index: with 10 levels per
        // chapter, region 2 and level 23 give 3.
        level -= _regionId * ProgressionMediator.LevelsPerChapter;
        _levelButtons[level].OverlayFriend(friend);
    }

    /// <summary>
    /// Full reveal: wait, drop the stamper, and at impact show the final stars, play the stamp
    /// sound and burst, and start the star sounds in their own coroutine so they overlap the
    /// fly-off wait. The fly-off is skipped for the last chapter.
    /// </summary>
    private IEnumerator StampMapComplete()
    {
        yield return new WaitForSeconds(_stampInitialWait);

        _stamper.SetActive(true);
        _flatStamp.SetTrigger("Play");
        
        yield return new WaitForSeconds(_stampFallWait);

        SetStampState(_panelStars);
        AudioController.Instance.PlaySound("stamp");
        _stampBurst.gameObject.SetActive(true);
        _stampBurst.Play(true);

        StartCoroutine(MapStarSounds(_panelStars));

        yield return new WaitForSeconds(_stampFlyOffWait);

        if (_regionId < ChapterMediator.GetChapterAmount() - 1)
        {
            PlayFlyOff();
        }
            
    }

    /// <summary>
    /// Shows the previously recorded rating first so the stamp impact visibly raises it to the
    /// current one; no fly-off follows.
    /// </summary>
    private IEnumerator StampMapUpdated(int last)
    {
        SetStampState(last);

        yield return new WaitForSeconds(_stampInitialWait);

        _stamper.SetActive(true);
        _flatStamp.SetTrigger("Play");

        yield return new WaitForSeconds(_stampFallWait);

        SetStampState(_panelStars);
        AudioController.Instance.PlaySound("stamp");
        _stampBurst.gameObject.SetActive(true);
        _stampBurst.Play(true);

        StartCoroutine(MapStarSounds(_panelStars));
    }

    /// <summary>
    /// The first star sound plays after the initial wait and each further one _stampStarSoundWait
    /// later; ratings above 3 still play only three.
    /// </summary>
    private IEnumerator MapStarSounds(int stars)
    {
        yield return new WaitForSeconds(_stampStarSoundInitialWait);

        if (stars >= 1)
        {
            AudioController.Instance.PlaySound("GameStar_1");
        }

        if (stars >= 2)
        {
            yield return new WaitForSeconds(_stampStarSoundWait);
            AudioController.Instance.PlaySound("GameStar_2");
        }

        if (stars >= 3)
        {
            yield return new WaitForSeconds(_stampStarSoundWait);
            AudioController.Instance.PlaySound("GameStar_3");
        }
    }

    private void SetStampState(int starAmount)
    {
        // A negative rating, meaning the region is not fully played, hides the stamp entirely.
        if (starAmount < 0)
        {
            _stamp.enabled = false;
            return;
        }

        _stamp.enabled = true;

        // Stars below starAmount are shown and their particles set to play on awake;
        // _starParticles must be at least as long as _stars.
        for (int i = 0; i < _stars.Length; ++i)
        {
            _stars[i].enabled = i < starAmount;
            _starParticles[i].playOnAwake = i < starAmount;
        }
    }

    private int GetPanelStars()
    {
        int levelsCompleted = (_regionId + 1) * ProgressionMediator.LevelsPerChapter;

        List<int> stars = GameStateAssistant.Stars;

        // levelsCompleted is one past this region's last level index; if the stars list doesn't
        // reach it, the region isn't fully played and -1 is returned.
        if (stars.Count < levelsCompleted) { return -1; }

        int total = 0;

        int levelCheckIndex = _regionId * ProgressionMediator.LevelsPerChapter;
        int levelCheckCount = levelCheckIndex + ProgressionMediator.LevelsPerChapter;

        for (int i = levelCheckIndex; i < levelCheckCount; i++)
        {
            total += stars[i];
        }

        // Maps the region total to a rating by truncation: totals of 29, 30, 60 and 90 give 0.97
        // -> 0, 1.001 -> 1, 2.002 -> 2 and 3.003 -> 3.
        float decimalCap = total / 90f;

        return (int) (decimalCap / 0.333f);
    }

    private void CreateButtons()
    {
        // Without a template no buttons are made and _levelButtons stays null.
        if (_levelButtonBase == null) { return; }

        _levelButtons = new LevelButton[ProgressionMediator.LevelsPerChapter];

        // The template becomes button 0 and moves to the end of its parent first, so each clone
        // appended after it keeps the buttons in level order.
        _levelButtonBase.transform.SetAsLastSibling();
        _levelButtons[0] = _levelButtonBase.GetComponent<LevelButton>();

        for (int i = 1; i < ProgressionMediator.LevelsPerChapter; ++i)
        {
            GameObject newButton = Instantiate(_levelButtonBase);
            newButton.transform.SetParent(_levelButtonBase.transform.parent, false);
            newButton.transform.SetAsLastSibling();

            _levelButtons[i] = newButton.GetComponent<LevelButton>();
        }

        for (int i = 0; i < _levelButtons.Length; ++i)
        {
            _levelButtons[i].SetPanel(this);
            // Each button gets its global level index, e.g. button 4 of region 1 gets 4 +
            // LevelsPerChapter.
            _levelButtons[i].Init(i + (_regionId * ProgressionMediator.LevelsPerChapter));
        }
    }

    public void PlayFlyOff()
    {
        if (_plane == null) { return; }

        _plane.FlyOff();

        // The region intro popup is spawned 3 seconds after the flight starts, through Coroutiner
        // rather than this panel's own coroutines.
        Coroutiner.WaitTimeThenAction(() =>
            {
                UserInterface.System.PopupMachine.Spawn(new RegionIntroPopup());
            }, 3.0f);
    }

    public void PlayFirstFlyIn()
    {
        // The clone is parented to the panel with worldPositionStays false, so it keeps its local
        // placement.
        GameObject obj = Instantiate(_initialFlyIn);
        if (obj == null) { return; }

        obj.transform.SetParent(transform, false);
    }
}
