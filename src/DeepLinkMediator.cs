using System;
using UnityEngine;

public static class DeepLinkMediator
{
    /// <summary>The "message" parameter of the link that opened the game (Application.absoluteURL),
    /// e.g. "app://open?message=Hi" gives "Hi"; empty without one.</summary>
    public static string GetDeepLinkMessage()
    {
        string url = Application.absoluteURL ?? string.Empty;
        int query = url.IndexOf('?');
        if (query < 0) return string.Empty;
        foreach (string pair in url.Substring(query + 1).Split('&'))
        {
            if (pair.StartsWith("message="))
            {
                return Uri.UnescapeDataString(pair.Substring(8).Replace('+', ' '));
            }
        }
        return string.Empty;
    }
}
