// Stand-in for the social network's sign-in SDK: no network and no sign-in screen. Nobody is logged
// in until a test's own call logs a user in with their friends; then it gives the friends' ids and
// blank profile pictures.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
    public static class FB
    {
        private static string _userId;
        private static List<string> _friendIds = new List<string>();

        public static bool IsLoggedIn
        {
            get { return _userId != null; }
        }

        public static void LogIn(string userId, List<string> friendIds)
        {
            _userId = userId;
            _friendIds = new List<string>(friendIds);
        }

        /// <summary>The logged-in user's friends' ids; fails when nobody is logged in.</summary>
        public static void GetFriends(Action<bool, List<string>> callback)
        {
            callback(IsLoggedIn, IsLoggedIn ? new List<string>(_friendIds) : null);
        }

        /// <summary>A blank picture for a friend of the logged-in user; fails otherwise.</summary>
        public static void GetPicture(string userId, Action<bool, Texture2D> callback)
        {
            bool known = IsLoggedIn && (_friendIds.Contains(userId) || userId == _userId);
            callback(known, known ? new Texture2D(50, 50, TextureFormat.RGB24, false) : null);
        }
    }
}
