using UnityEngine;

namespace LANTAVAN.Utilities
{
    public static class Platform
    {
        /// <summary>
        /// The platform's name as the asset server and AssetExclude know it. The editor counts as
        /// "Standalone" in debug builds only; otherwise it has no platform (null).
        /// </summary>
        public static string GetCurrentPlatform(bool isDebug)
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer: return "IOS";
                case RuntimePlatform.Android: return "Android";
                case RuntimePlatform.WSAPlayerX86:
                case RuntimePlatform.WSAPlayerX64:
                case RuntimePlatform.WSAPlayerARM: return "WP8";
                case RuntimePlatform.WebGLPlayer: return "Web";
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.LinuxEditor: return isDebug ? "Standalone" : null;
                default: return "Standalone";
            }
        }
    }
}
