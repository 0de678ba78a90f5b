namespace Mediators
{
    /// <summary>A message of the player's inbox.</summary>
    public class MessageShell
    {
        public string text;
        public bool read;
    }
}
