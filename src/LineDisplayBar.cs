/*
 * Fills the patron line bar once at start from PatronQueue.LevelPair, and shows the celebrity icon
 * only while a celebrity is visiting.
 */
using UnityEngine;
using UnityEngine.UI;

using Mediators;
using LANTAVAN.Localization;
using UserInterface.Popups;

public class LineDisplayBar : MonoBehaviour
{
    [SerializeField] private Text _patronAmountText = null;
    [SerializeField] private RectTransform _patronBar = null;
    [SerializeField] private GameObject _celebIcon = null;

    void Start()
    {
        SetPatronBar(PatronQueue.LevelPair);

        if(_celebIcon != null)
        {
            _celebIcon.SetActive(CelebrityHandler.VisitingCelebrity != null);
        }
    }

    void SetPatronBar(Vector2 level)
    {
        // x is formatted into the localized label; y becomes the bar's right anchor, so 0.5 fills
        // half the parent's width.
        _patronAmountText.text = string.Format(LocalizationMediator.Localize("startLevelLevel"), level.x);
        _patronBar.anchorMax = new Vector2(level.y, _patronBar.anchorMax.y);
    }
}
