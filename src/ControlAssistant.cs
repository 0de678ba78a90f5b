/// <summary>While LockGameControl is set, the board takes no moves from the player.</summary>
public static class ControlAssistant
{
    public static bool LockGameControl { get; set; }
}
