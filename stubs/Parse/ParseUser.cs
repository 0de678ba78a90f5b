// Stand-in for the Parse SDK's ParseUser: an object of the class "_User" that signs up, logs in and logs out
// against the local backend (password kept as a hash); the last user to sign up or log in is the current user.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse;

[ParseClassName("_User")]
public class ParseUser : ParseObject
{
    string _password;

    public static ParseUser CurrentUser { get; private set; }

    [ParseFieldName("username")]
    public string Username { get => GetProperty<string>(); set => SetProperty(value); }

    public string Password { set => _password = value; }

    public string SessionToken { get; private set; }

    public bool IsAuthenticated => SessionToken != null && SessionToken == CurrentUser?.SessionToken;

    public Task SignUpAsync() => ParseServer.Answer(() =>
    {
        // Parse's own SDK rejects an empty name or password with an InvalidOperationException
        // before any request is made, while this stub fails the returned task with a
        // ParseException carrying code 200 or 201.
        if (string.IsNullOrEmpty(Username)) throw new ParseException(ParseException.UsernameMissing, "Cannot sign up user with an empty name.");
        if (string.IsNullOrEmpty(_password)) throw new ParseException(ParseException.PasswordMissing, "Cannot sign up user with an empty password.");
        if (ParseServer.Rows("_User").Any(r => (string)r["username"] == Username)) throw new ParseException(ParseException.UsernameTaken, "Account already exists for this username.");
        Save();
        LogIn(this);
        return true;
    });

    public static Task<T> LogInAsync<T>(string username, string password) where T : ParseUser => ParseServer.Answer(() =>
    {
        JObject row = ParseServer.Rows("_User").FirstOrDefault(r => (string)r["username"] == username && (string)r["password"] == Hash(password));
        if (row == null) throw new ParseException(ParseException.ObjectNotFound, "Invalid username/password.");
        return LogIn((T)Create(typeof(T), row));
    });

    public static Task LogOutAsync() => ParseServer.Answer(() => CurrentUser = null);

    internal override void OnSave(JObject data)
    {
        if (_password != null) data["password"] = Hash(_password);
    }

    static T LogIn<T>(T user) where T : ParseUser
    {
        user.SessionToken = Guid.NewGuid().ToString("N");
        CurrentUser = user;
        return user;
    }

    static string Hash(string text) => Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(text ?? "")));
}
