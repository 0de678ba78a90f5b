namespace LANTAVAN.Server.Core.LocalData
{
    using System.Collections.Generic;

    /// <summary>The player's progress: stars and score per completed level, booster counts by BoosterType.</summary>
    public class GameState
    {
        public List<int> Stars = new List<int>();
        public List<int> Scores = new List<int>();
        public List<int> Boosters = new List<int>();
    }
}
