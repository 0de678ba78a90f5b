/*
 * Parse GameState record of the player's stars, scores and booster counts, built from or refreshed
 * with the local GameState.
 */
namespace LANTAVAN.Server.Core.ServerData
{
    using System.Collections.Generic;
    using Parse;

    [ParseClassName("GameState")]
    public class GameState : ServerObject
    {
        public GameState()
        {
        }

        public GameState(LocalData.GameState localGameState)
        {
            Populate(localGameState);
        }

        [ParseFieldName("stars")]
        public List<int> Stars
        {
            get { return GetProperty<List<int>>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("scores")]
        public List<int> Scores
        {
            get { return GetProperty<List<int>>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("boosters")]
        public List<int> Boosters
        {
            get { return GetProperty<List<int>>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Each list is copied, so later changes to the local state leave this object untouched
        /// until Populate runs again. The same applies the other way round.
        /// </summary>
        public void Populate(LocalData.GameState localGameState)
        {
            Stars = new List<int>(localGameState.Stars);
            Scores = new List<int>(localGameState.Scores);
            Boosters = new List<int>(localGameState.Boosters);
        }
    }
}
