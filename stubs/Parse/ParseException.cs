// Stand-in for the Parse SDK: an error answered by the server, with its Parse error code.
using System;

namespace Parse
{
    public class ParseException : Exception
    {
        public const int ObjectNotFound = 101, ScriptFailed = 141, UsernameMissing = 200, PasswordMissing = 201, UsernameTaken = 202;

        public ParseException(int code, string message) : base(message) { Code = code; }
        public int Code { get; }
    }
}
