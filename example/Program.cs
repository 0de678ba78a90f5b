// The host: starts the game (GameStart, or the named component) in a new scene, steps the player loop at 60
// frames a second, taps buttons at the times given, prints the log as it comes and, at the end, the screen.
// dotnet run --project example -- [--seconds N] [--component TypeName] [--url deeplink] [--tap "path-or-label@seconds"]...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = 3;
        string component = "GameStart", url = null;
        var taps = new List<KeyValuePair<float, string>>();
        for (int i = 0; i < args.Length; i += 2)
        {
            string value = i + 1 < args.Length ? args[i + 1] : null;
            int at = value?.LastIndexOf('@') ?? -1;
            if (args[i] == "--seconds" && value != null) seconds = float.Parse(value, CultureInfo.InvariantCulture);
            else if (args[i] == "--component" && value != null) component = value;
            else if (args[i] == "--url" && value != null) url = value;
            else if (args[i] == "--tap" && at > 0)
                taps.Add(new KeyValuePair<float, string>(float.Parse(value.Substring(at + 1), CultureInfo.InvariantCulture), value.Substring(0, at)));
            else
            {
                Console.Error.WriteLine("usage: [--seconds N] [--component TypeName] [--url deeplink] [--tap \"path-or-label@seconds\"]...");
                return 2;
            }
        }
        // Runs keep their progress: saved state goes to ./example-data unless GAME_DATA_PATH/PARSE_DATA_PATH say otherwise.
        Default("GAME_DATA_PATH", "example-data/game");
        Default("PARSE_DATA_PATH", "example-data/parse");
        Engine.Reset();
        if (url != null) Application.absoluteURL = url;
        Type type = new[] { Assembly.Load("Game"), typeof(Engine).Assembly }
            .SelectMany(a => a.GetTypes()).FirstOrDefault(t => (t.FullName == component || t.Name == component) && typeof(Component).IsAssignableFrom(t));
        if (type == null)
        {
            Console.Error.WriteLine("No component " + component);
            return 1;
        }
        new GameObject(type.Name).AddComponent(type);
        taps = taps.OrderBy(t => t.Key).ToList();
        int frames = (int)Math.Round(seconds / Engine.FrameTime), next = 0;
        for (int f = 1; f <= frames; f++)
        {
            Engine.Step();
            for (; next < taps.Count && taps[next].Key <= f * Engine.FrameTime + 1e-4; next++)
                Console.WriteLine("[tap " + taps[next].Value + "] " + (Engine.Tap(taps[next].Value) ? "done" : "nothing to tap"));
        }
        Console.WriteLine("--- screen at " + seconds.ToString(CultureInfo.InvariantCulture) + " s");
        Console.Write(Engine.Describe());
        return 0;
    }

    static void Default(string variable, string folder)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(variable)))
            Environment.SetEnvironmentVariable(variable, Path.GetFullPath(folder));
    }
}
