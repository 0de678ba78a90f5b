using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using LANTAVAN.Server.Core.ServerData;
using Parse;

namespace LANTAVAN.Server.Core
{
    public class ParseDotNetWrapper : IServer
    {
        public ParseDotNetWrapper() { throw new global::System.NotImplementedException(); }
        public void FetchServerObject<T>(string className, string key, string value, Action<ServerResult<T>> callback, string customInput) where T : ServerObject { throw new global::System.NotImplementedException(); }
        public void FetchServerObjects<T>(string className, string key, string value, Action<ServerResult<List<T>>> callback, int limit, string customInput) where T : ServerObject { throw new global::System.NotImplementedException(); }
        public void CountServerObject(string className, string field, string value, Action<ServerResult<int>> callback) { throw new global::System.NotImplementedException(); }
        public void SaveServerObject<T>(T serverObject, Action<ServerResult> callback) where T : ServerObject { throw new global::System.NotImplementedException(); }
        public void SaveUser(User user, Action<ServerResult> callback) { throw new global::System.NotImplementedException(); }
        public void SignUpUser(User user, Action<ServerResult> callback) { throw new global::System.NotImplementedException(); }
        public void LoginUser(KeyValuePair<string, string> user, Action<ServerResult> callback) { throw new global::System.NotImplementedException(); }
        public void LogoutUser(Action<ServerResult> callback) { throw new global::System.NotImplementedException(); }
        public User FetchCurrentUser() { throw new global::System.NotImplementedException(); }
        public void FetchUser(string key, string value, Action<ServerResult<User>> callback) { throw new global::System.NotImplementedException(); }
        public void FetchFriends(string key, List<string> values, Action<ServerResult<List<User>>> callback) { throw new global::System.NotImplementedException(); }
        public bool IsUserAuthenticated(User user) { throw new global::System.NotImplementedException(); }
        public ParseConfig FetchConfig() { throw new global::System.NotImplementedException(); }
        public void RetrieveConfig(Action<ServerResult<ParseConfig>> callback) { throw new global::System.NotImplementedException(); }
        public void CloudFunc(string functionName, Dictionary<string, object> dict, Action<ServerResult> callback) { throw new global::System.NotImplementedException(); }
        public void CloudFunc<T>(string functionName, Dictionary<string, object> dict, Action<ServerResult<T>> callback) { throw new global::System.NotImplementedException(); }
    }
}
