/*
 * Holds a static table of excluded names per platform; every listed platform has an empty array.
 */
using System.Collections.Generic;
using LANTAVAN.Utilities;

namespace LANTAVAN.AssetLibrary
{
    public class AssetExclude
    {
        /// <summary>
        /// Indexing with an unlisted platform key throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string, string[]> ExcludeList = new Dictionary<string, string[]>
        {
			{ "Standalone", new string[]{}},
			{ "IOS", new string[]{}},
			{ "Android", new string[]{}},
			{ "Amazon", new string[]{}},
			{ "WP8", new string[]{}},
			{ "Web", new string[]{}}
        };
    }
}
