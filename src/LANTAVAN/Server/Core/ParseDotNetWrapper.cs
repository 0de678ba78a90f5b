/*
 * Turns the Parse SDK's task-based calls into the callback style of IServer. Every public method
 * starts a query, save, login or cloud call and hands its Task to Answer. Answer waits without
 * blocking by chaining a continuation. It then converts the finished task into a ServerResult:
 * success when the task ran to completion, status 200 or the Parse error code (-1 for any other
 * exception), and the payload read from the task. Calls that return no data pass a null payload
 * function, so only the status is reported.
 */
namespace LANTAVAN.Server.Core
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Parse;
    using ServerData;

    /// <summary>IServer over the Parse SDK: each call's answer goes to its callback as a ServerResult.</summary>
    public class ParseDotNetWrapper : IServer
    {
        public void FetchServerObject<T>(string className, string key, string value, Action<ServerResult<T>> callback, string customInput) where T : ServerObject
        {
            Answer(Query<T>(className, key, value).FirstAsync(), callback);
        }

        public void FetchServerObjects<T>(string className, string key, string value, Action<ServerResult<List<T>>> callback, int limit, string customInput) where T : ServerObject
        {
            Answer(Query<T>(className, key, value).Limit(limit).FindAsync(), callback);
        }

        public void CountServerObject(string className, string field, string value, Action<ServerResult<int>> callback)
        {
            Answer(Query<ServerObject>(className, field, value).CountAsync(), callback);
        }

        public void SaveServerObject<T>(T serverObject, Action<ServerResult> callback) where T : ServerObject
        {
            // A save yields no data, so the payload function is null and only success, status and
            // error reach the callback; the object type argument only satisfies Answer's
            // signature.
            Answer<object>(serverObject.SaveAsync(), null, callback);
        }

        public void SaveUser(User user, Action<ServerResult> callback)
        {
            Answer<object>(user.SaveAsync(), null, callback);
        }

        public void SignUpUser(User user, Action<ServerResult> callback)
        {
            Answer<object>(user.SignUpAsync(), null, callback);
        }

        public void LoginUser(KeyValuePair<string, string> user, Action<ServerResult> callback)
        {
            // Action's contravariance lets a callback typed for the base ServerResult receive the
            // ServerResult<User>, with the logged-in user as its payload.
            Answer<User>(ParseUser.LogInAsync<User>(user.Key, user.Value), callback);
        }

        public void LogoutUser(Action<ServerResult> callback)
        {
            Answer<object>(ParseUser.LogOutAsync(), null, callback);
        }

        public User FetchCurrentUser()
        {
            // Null when no user is signed in, or when the current user is not of type User.
            return ParseUser.CurrentUser as User;
        }

        public void FetchUser(string key, string value, Action<ServerResult<User>> callback)
        {
            // _User is Parse's built-in user class.
            Answer(Query<User>("_User", key, value).FirstAsync(), callback);
        }

        public void FetchFriends(string key, List<string> values, Action<ServerResult<List<User>>> callback)
        {
            // Matches every user whose key field equals any one of the values; no limit is set
            // here.
            Answer(new ParseQuery<User>("_User").WhereContainedIn(key, values).FindAsync(), callback);
        }

        public bool IsUserAuthenticated(User user)
        {
            return user != null && user.IsAuthenticated;
        }

        public ParseConfig FetchConfig()
        {
            return ParseConfig.CurrentConfig;
        }

        public void RetrieveConfig(Action<ServerResult<ParseConfig>> callback)
        {
            Answer(ParseConfig.GetAsync(), callback);
        }

        public void CloudFunc(string functionName, Dictionary<string, object> dict, Action<ServerResult> callback)
        {
            Answer<object>(ParseCloud.CallFunctionAsync<object>(functionName, dict), callback);
        }

        public void CloudFunc<T>(string functionName, Dictionary<string, object> dict, Action<ServerResult<T>> callback)
        {
            Answer(ParseCloud.CallFunctionAsync<T>(functionName, dict), callback);
        }

        // An empty value asks for every object of the class.
        private static ParseQuery<T> Query<T>(string className, string key, string value) where T : ParseObject
        {
            var query = new ParseQuery<T>(className);
            // key is not used in the unfiltered case, so it may then be null.
            return string.IsNullOrEmpty(value) ? query : query.WhereEqualTo(key, value);
        }

        private static void Answer<T>(Task<T> task, Action<ServerResult<T>> callback)
        {
            // The lambda defers reading task.Result until Answer has checked the finished task for
            // a fault.
            Answer(task, () => task.Result, callback);
        }

        private static void Answer<T>(Task task, Func<T> payload, Action<ServerResult<T>> callback)
        {
            // An unfinished task is answered later: the continuation re-enters this method with
            // the completed task, which then takes the path below.
            if (!task.IsCompleted)
            {
                // ExecuteSynchronously runs the continuation, and so the callback, on the thread
                // that completes the task, which need not be the caller's thread.
                task.ContinueWith(t => Answer(t, payload, callback), TaskContinuationOptions.ExecuteSynchronously);
                return;
            }
            // Example: a completed save gives isSuccessful true, statusCode 200 and a null error.
            var result = new ServerResult<T> { isSuccessful = task.Status == TaskStatus.RanToCompletion, statusCode = 200 };
            if (task.IsFaulted)
            {
                // GetBaseException unwraps the task's AggregateException to the exception actually
                // thrown, so its own message and Parse code are reported.
                Exception e = task.Exception.GetBaseException();
                var parseError = e as ParseException;
                // A ParseException reports its own code; any other exception reports -1.
                result.statusCode = parseError != null ? parseError.Code : -1;
                result.error = e.Message;
            }
            else if (payload != null) result.payload = payload();
            // A null callback is allowed, and the call then runs only for its effect on the
            // server.
            if (callback != null) callback(result);
        }
    }
}
