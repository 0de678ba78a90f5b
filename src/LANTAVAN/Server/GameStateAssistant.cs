using System.Collections.Generic;

namespace LANTAVAN.Server
{
    using Core.LocalData;
    using Utilities;

    /// <summary>
    /// The player's local game state (stars and score per completed level, booster counts), kept on
    /// disk through FileIO.
    /// </summary>
    public static class GameStateAssistant
    {
        private const string FileName = "GameState";

        private static GameState _state;

        public static GameState State
        {
            get
            {
                return _state ?? (_state = FileIO.RetrieveFile(FileName, new GameState()));
            }
        }

        public static List<int> Stars
        {
            get { return State.Stars; }
        }

        public static List<int> Scores
        {
            get { return State.Scores; }
        }

        /// <summary>Adds amount (negative to spend) to the booster's count and saves.</summary>
        public static void UpdateVirtualGoods(BoosterType booster, int amount)
        {
            while (State.Boosters.Count <= (int) booster)
            {
                State.Boosters.Add(0);
            }

            State.Boosters[(int) booster] += amount;
            Save();
        }

        public static void Save()
        {
            FileIO.WriteToDisk(State, FileName);
        }
    }
}
