namespace Mediators
{
    /// <summary>A celebrity; it is unlocked at its patron level.</summary>
    public class Celebrity
    {
        public int id;
        public int patronLevel;
    }
}
