using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Mediators
{
    /// <summary>
    /// The map's chapters (30 levels each) from the text asset "Chapters": the name's localization key
    /// and the postcard, grid card and stamp sprite names.
    /// </summary>
    public static class ChapterMediator
    {
        private class Chapter
        {
            public string name;
            public string postcard;
            public string gridCard;
            public string stamp;
        }

        private static List<Chapter> _chapters;

        private static List<Chapter> Chapters
        {
            get
            {
                return _chapters ?? (_chapters = JsonConvert.DeserializeObject<List<Chapter>>(Resources.Load<TextAsset>("Chapters").text));
            }
        }

        /// <summary>Set when a chapter's last level is completed; the map plays the chapter change once.</summary>
        public static bool ShowChapterIntro { get; set; }

        public static int GetChapterAmount()
        {
            return Chapters.Count;
        }

        public static string GetPostCardString(int regionId)
        {
            return Chapters[regionId].postcard;
        }

        public static string GetGridCard(int regionId)
        {
            return Chapters[regionId].gridCard;
        }

        public static string GetChapterStamp(int regionId)
        {
            return Chapters[regionId].stamp;
        }

        public static string GetChapterName(int regionId)
        {
            return Chapters[regionId].name;
        }
    }
}
