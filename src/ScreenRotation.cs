/// <summary>Whether the screen may turn to landscape.</summary>
public static class ScreenRotation
{
    public static bool AllowLandscape { get; set; }
}
