namespace UserInterface
{
    /// <summary>While Freeze is set, the feed shows nothing new.</summary>
    public static class TooterFeedPopUp
    {
        public static bool Freeze { get; set; }
    }
}
