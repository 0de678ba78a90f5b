namespace Mediators
{
    /// <summary>A celebrity's visit to the player's restaurant, from its start day for VisitDays days.</summary>
    public class CelebrityVisit
    {
        public Celebrity chosenCelebrity;
        public int startDay;
    }
}
