namespace Mediators
{
    /// <summary>A friend: who they are and how far they have played.</summary>
    public class SocialPlayer
    {
        public SocialUser User;
        public SocialPlayerData Data;
    }
}
