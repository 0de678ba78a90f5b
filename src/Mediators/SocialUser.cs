namespace Mediators
{
    /// <summary>A player on the social network: their id there and their name.</summary>
    public class SocialUser
    {
        public string Id;
        public string Name;
    }
}
