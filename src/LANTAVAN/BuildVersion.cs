namespace LANTAVAN
{
    using Newtonsoft.Json;
    using UnityEngine;
    using Utilities.BuildVersion;

    /// <summary>The build's version and time, from the text asset Resources/BuildVersion.</summary>
    public static class BuildVersion
    {
        private static BuildVersionInfo _version;

        public static BuildVersionInfo Version
        {
            get { return _version ?? (_version = JsonConvert.DeserializeObject<BuildVersionInfo>(Resources.Load<TextAsset>("BuildVersion").text)); }
        }
    }
}
