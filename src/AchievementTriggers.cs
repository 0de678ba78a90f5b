using System.Collections.Generic;
using LANTAVAN.Server;
using LANTAVAN.Utilities;
using Mediators;
using UnityEngine;

/// <summary>
/// The player's achievements, unlocked once each and kept through FileIO.
/// </summary>
public static class AchievementTriggers
{
    private const string FileName = "Achievements";

    private static List<string> _unlocked;

    private static List<string> Unlocked
    {
        get
        {
            return _unlocked ?? (_unlocked = FileIO.RetrieveFile(FileName, new List<string>()));
        }
    }

    /// <summary>"Shining star": a level finished with all three stars.</summary>
    public static void UnlockShiningStar()
    {
        if (GameStateAssistant.Stars.Contains(3))
        {
            Unlock("ShiningStar");
        }
    }

    /// <summary>One achievement per completed chapter.</summary>
    public static void UpdateLevelProgressAchievements()
    {
        for (int i = 1; i <= ProgressionMediator.GetCompletedRegions(); ++i)
        {
            Unlock("Chapter" + i);
        }
    }

    private static void Unlock(string id)
    {
        if (Unlocked.Contains(id)) { return; }

        Unlocked.Add(id);
        FileIO.WriteToDisk(Unlocked, FileName);
        Debug.Log("Achievement unlocked: " + id);
    }
}
