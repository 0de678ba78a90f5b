using System.Collections.Generic;
using LANTAVAN.Server;

namespace Mediators
{
    /// <summary>
    /// The player's progress: the game state keeps stars and score per completed level, in level order,
    /// so the count of entries is the count of completed levels.
    /// </summary>
    public static class ProgressionMediator
    {
        public const int LevelsPerChapter = 30;

        public static int GetCompletedRegions()
        {
            return GetCompletedLevels() / LevelsPerChapter;
        }

        public static int GetCompletedLevels()
        {
            return GameStateAssistant.Stars.Count;
        }

        public static int GetLevelStars(int levelIndex)
        {
            List<int> stars = GameStateAssistant.Stars;
            return levelIndex < stars.Count ? stars[levelIndex] : 0;
        }

        /// <summary>
        /// Records a won level: a replay keeps the best stars and score, the next level is appended.
        /// Completing a chapter's last level sets ChapterMediator.ShowChapterIntro.
        /// </summary>
        public static void CompleteLevel(int levelIndex, int score, int stars)
        {
            List<int> allStars = GameStateAssistant.Stars;
            List<int> scores = GameStateAssistant.Scores;

            if (levelIndex > allStars.Count) { return; }

            if (levelIndex == allStars.Count)
            {
                allStars.Add(stars);
                scores.Add(score);

                if ((levelIndex + 1) % LevelsPerChapter == 0)
                {
                    ChapterMediator.ShowChapterIntro = true;
                }
            }
            else
            {
                allStars[levelIndex] = System.Math.Max(allStars[levelIndex], stars);
                scores[levelIndex] = System.Math.Max(scores[levelIndex], score);
            }

            GameStateAssistant.Save();
        }
    }
}
