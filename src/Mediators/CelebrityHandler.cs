using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mediators
{
    /// <summary>
    /// Celebrities unlock as the restaurant's patron level grows; on the map, when none is
    /// visiting, the newest unlocked one comes to visit for a while.
    /// </summary>
    public class CelebrityHandler
    {
        public const int LevelsPerCelebrity = 3;
        public const int CelebrityCount = 10;
        public const int VisitDays = 1;
        public const int DaysBetweenVisits = 2;

        private static int Today
        {
            get { return (int)(DateTime.Now.Date - DateTime.MinValue).TotalDays; }
        }

        /// <summary>The visit under way, or null.</summary>
        public static CelebrityVisit VisitingCelebrity
        {
            get
            {
                int id = PlayerPrefs.GetInt("CelebVisitId", -1);
                int start = PlayerPrefs.GetInt("CelebVisitDay", 0);
                if (id < 0 || Today - start >= VisitDays) { return null; }

                return new CelebrityVisit { chosenCelebrity = GetCelebrity(id), startDay = start };
            }
        }

        /// <summary>The ids of the unlocked celebrities.</summary>
        public static List<int> CelebsUnlocked
        {
            get
            {
                List<int> unlocked = new List<int>();
                int patronLevel = PatronQueue.Level;
                for (int id = 0; id < CelebrityCount && patronLevel >= GetCelebrity(id).patronLevel; ++id)
                {
                    unlocked.Add(id);
                }
                return unlocked;
            }
        }

        /// <summary>Starts a visit when none is under way, one is unlocked, and the last ended long enough ago.</summary>
        public static void CelebrityStartCheck()
        {
            List<int> unlocked = CelebsUnlocked;
            if (VisitingCelebrity != null || unlocked.Count == 0) { return; }
            if (PlayerPrefs.GetInt("CelebVisitId", -1) >= 0 && Today - PlayerPrefs.GetInt("CelebVisitDay", 0) < DaysBetweenVisits) { return; }

            PlayerPrefs.SetInt("CelebVisitId", unlocked[unlocked.Count - 1]);
            PlayerPrefs.SetInt("CelebVisitDay", Today);
        }

        private static Celebrity GetCelebrity(int id)
        {
            return new Celebrity { id = id, patronLevel = (id + 1) * LevelsPerCelebrity };
        }
    }
}
