using System.Collections.Generic;

namespace Mediators
{
    public class SocialPlayerData
    {
        /// <summary>One score per level played, in level order.</summary>
        public List<int> Scores;
    }
}
