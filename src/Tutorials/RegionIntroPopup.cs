using LANTAVAN.Localization;
using Mediators;

namespace Tutorials
{
    /// <summary>
    /// Introduces the newest chapter by name once the plane has flown there.
    /// </summary>
    public class RegionIntroPopup : UserInterface.System.Popup
    {
        protected override void OnShow()
        {
            int chapter = System.Math.Min(ProgressionMediator.GetCompletedRegions(), ChapterMediator.GetChapterAmount() - 1);

            SetText("Chapter", string.Format(LocalizationMediator.Localize("chapter"), chapter + 1));
            SetText("Name", LocalizationMediator.Localize(ChapterMediator.GetChapterName(chapter)));
        }
    }
}
