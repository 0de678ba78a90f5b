/*
 * Static front for server calls, forwarding every request to one shared IServer implementation
 * created on first use. Object queries, user saves and user fetches go through
 * Coroutiner.AsyncWithTimeout: the server call receives a completion delegate, and if no result
 * arrives within timeOutVal the caller gets a result built from Constants.TIME_OUT_RESULT instead.
 * Counting, object saving, sign-up, login, logout, friends, config and cloud functions are passed
 * straight through with no timeout. Their callbacks arrive however the wrapper delivers them.
 */
using System;

namespace LANTAVAN.Server
{
    using System.Collections.Generic;
    using Core;
    using Core.ServerData;
    using Parse;
    using Utilities;

    public class ApiAssistant
    {
        /// <summary>
        /// Lazily set to a ParseDotNetWrapper and then kept, so every method below shares this one
        /// instance.
        /// </summary>
        private static IServer _interface;
        // ServerInterface is a pre-rolled object to interface with the Server of choice.
        private static IServer Interface { get { return _interface ?? (_interface = new ParseDotNetWrapper()); } }

        #region ObjectQuery
        public static void FetchServerObject<T>(string className, string key, string value, Action<ServerResult<T>> callback, int timeOutVal = 10, string customInput = "") where T : ServerObject
        {
            // On timeout, any result passed in is replaced by a new ServerResult wrapping the
            // shared timeout constant.
            Coroutiner.AsyncWithTimeout<ServerResult<T>>(obj => Interface.FetchServerObject(className, key, value, obj, customInput),
                (timedOut, result) =>
                {
                    if (timedOut) result = new ServerResult<T>(Constants.TIME_OUT_RESULT);
                    // A null callback is allowed: the request still runs and its result is
                    // dropped.
                    if (callback != null) callback(result);
                }, timeOutVal);
        }
        public static void FetchServerObjects<T>(string className, string key, string value, Action<ServerResult<List<T>>> callback, int timeOutVal = 10, int limit = 100, string customInput = "") where T : ServerObject
        {
            // limit defaults to 100 and, like customInput, is passed to the wrapper unchanged.
            Coroutiner.AsyncWithTimeout<ServerResult<List<T>>>(obj => Interface.FetchServerObjects(className, key, value, obj, limit, customInput),
                (timedOut, result) =>
                {
                    if (timedOut) result = new ServerResult<List<T>>(Constants.TIME_OUT_RESULT);
                    if (callback != null) callback(result);
                }, timeOutVal);
        }
        public static void CountServerObject(string className, string field, string value, Action<ServerResult<int>> callback)
        {
            Interface.CountServerObject(className, field, value, callback);
        }
        public static void SaveServerObject<T>(T serverObject, Action<ServerResult> callback = null) where T : ServerObject
        {
            Interface.SaveServerObject(serverObject, callback);
        }
        #endregion

        #region UserCommands
        public static void SaveUser(User user, Action<ServerResult> callback, int timeOutVal = 10)
        {
            Coroutiner.AsyncWithTimeout<ServerResult>(obj => Interface.SaveUser(user, obj),
                (timedOut, result) =>
                {
                    // The non-generic result type lets the shared timeout constant be used as it
                    // is, whereas the generic overloads wrap it in a new ServerResult<T>.
                    if (timedOut) result = Constants.TIME_OUT_RESULT;
                    if (callback != null) callback(result);
                }, timeOutVal);
        }
        public static void SignUpUser(User user, Action<ServerResult> callback)
        {
            Interface.SignUpUser(user, callback);
        }
        public static void LoginUser(KeyValuePair<string, string> user, Action<ServerResult> callback)
        {
            Interface.LoginUser(user, callback);
        }
        public static void LogoutUser(Action<ServerResult> callback)
        {
            Interface.LogoutUser(callback);
        }
        /// <summary>
        /// Synchronous: the current user is returned directly, with no callback or timeout.
        /// </summary>
        public static User FetchCurrentUser()
        {
            return Interface.FetchCurrentUser();
        }
        public static void FetchUser(string key, string value, Action<ServerResult<User>> callback, int timeOutVal = 10)
        {
            Coroutiner.AsyncWithTimeout<ServerResult<User>>(obj => Interface.FetchUser(key, value, obj),
                (timedOut, result) =>
                {
                    if (timedOut) result = new ServerResult<User>(Constants.TIME_OUT_RESULT);
                    if (callback != null) callback(result);
                }, timeOutVal);
        }
        public static void FetchFriends(string key, List<string> values, Action<ServerResult<List<User>>> callback)
        {
            Interface.FetchFriends(key, values, callback);
        }
        public static bool IsUserAuthenticated(User user)
        {
            return Interface.IsUserAuthenticated(user);
        }
        #endregion

        #region ConfigCommands
        /// <summary>
        /// FetchConfig returns a ParseConfig directly, while RetrieveConfig delivers one through a
        /// callback.
        /// </summary>
        public static ParseConfig FetchConfig()
        {
            return Interface.FetchConfig();
        }
        public static void RetrieveConfig(Action<ServerResult<ParseConfig>> callback)
        {
            Interface.RetrieveConfig(callback);
        }
        #endregion

        // Cloud Function commands
        public static void CloudFunc(string functionName, Dictionary<string, object> dict, Action<ServerResult> callback)
        {
            Interface.CloudFunc(functionName, dict, callback);
        }

        /// <summary>
        /// The type argument only shapes the callback's result type; the function name and
        /// parameter dictionary reach the wrapper untouched.
        /// </summary>
        public static void CloudFunc<T>(string functionName, Dictionary<string, object> dict, Action<ServerResult<T>> callback)
        {
            Interface.CloudFunc(functionName, dict, callback);
        }
    }
}
