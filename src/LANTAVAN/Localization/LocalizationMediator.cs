/*
 * Loads the Strings text assets into one dictionary on the first call and serves every later
 * lookup from it; a null key is returned as null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace LANTAVAN.Localization
{
    /// <summary>
    /// Looks up texts in the flat JSON text assets Strings/*.json; an unknown key is its own text.
    /// </summary>
    public static class LocalizationMediator
    {
        private static readonly string[] Files = { "Ui", "Map", "Match", "Restaurant", "Tutorial" };
        private static Dictionary<string, string> _strings;

        public static string Localize(string key)
        {
            // Files load in the listed order, so a key found in two files keeps the later file's
            // value (a key in both Ui and Tutorial gets Tutorial's text); a missing asset is
            // skipped.
            if (_strings == null)
            {
                _strings = new Dictionary<string, string>();
                foreach (string file in Files)
                {
                    TextAsset asset = Resources.Load<TextAsset>("Strings/" + file);
                    if (asset == null) { continue; }

                    foreach (var pair in JsonConvert.DeserializeObject<Dictionary<string, string>>(asset.text))
                    {
                        _strings[pair.Key] = pair.Value;
                    }
                }
            }

            string text;
            return key != null && _strings.TryGetValue(key, out text) ? text : key;
        }
    }
}
