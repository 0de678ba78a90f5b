/*
 * Declares the backend operations the game relies on, which ParseDotNetWrapper carries out over
 * Parse. Each outcome reaches the callback as a ServerResult, whose payload holds any fetched
 * data.
 */
namespace LANTAVAN.Server.Core
{
    using System;
    using System.Collections.Generic;
    using Parse;
    using ServerData;

    /// <summary>The game's server: objects, users, config and cloud functions; each call answers its callback.</summary>
    public interface IServer
    {
        /// <summary>
        /// In ParseDotNetWrapper a null or empty value drops the key filter, so the first object of
        /// the whole class is answered.
        /// </summary>
        void FetchServerObject<T>(string className, string key, string value, Action<ServerResult<T>> callback, string customInput) where T : ServerObject;
        void FetchServerObjects<T>(string className, string key, string value, Action<ServerResult<List<T>>> callback, int limit, string customInput) where T : ServerObject;
        void CountServerObject(string className, string field, string value, Action<ServerResult<int>> callback);
        void SaveServerObject<T>(T serverObject, Action<ServerResult> callback) where T : ServerObject;
        void SaveUser(User user, Action<ServerResult> callback);
        void SignUpUser(User user, Action<ServerResult> callback);
        /// <summary>
        /// Key is the username and Value the password.
        /// </summary>
        void LoginUser(KeyValuePair<string, string> user, Action<ServerResult> callback);
        void LogoutUser(Action<ServerResult> callback);
        /// <summary>
        /// Answers at once from the local session, without a server round trip: the signed-in user,
        /// or null.
        /// </summary>
        User FetchCurrentUser();
        void FetchUser(string key, string value, Action<ServerResult<User>> callback);
        void FetchFriends(string key, List<string> values, Action<ServerResult<List<User>>> callback);
        bool IsUserAuthenticated(User user);
        /// <summary>
        /// Returns the last retrieved config without contacting the server, while RetrieveConfig
        /// asks the server for a fresh one.
        /// </summary>
        ParseConfig FetchConfig();
        void RetrieveConfig(Action<ServerResult<ParseConfig>> callback);
        void CloudFunc(string functionName, Dictionary<string, object> dict, Action<ServerResult> callback);
        void CloudFunc<T>(string functionName, Dictionary<string, object> dict, Action<ServerResult<T>> callback);
    }
}
