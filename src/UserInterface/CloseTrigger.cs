namespace UserInterface
{
    /// <summary>What closes a TipPopup: its own button, the next tap, the next match, the next state
    /// change, or a short delay.</summary>
    public enum CloseTrigger
    {
        HandleSelf,
        NextTap,
        NextMatch,
        StateChange,
        ShortDelay,
    }
}
