using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Utilities
{
    public static class Log
    {
        public static bool Validate(Type type, Verbosity verbosity) { throw new global::System.NotImplementedException(); }
        public enum Type
        {
            Server,
        }
        public enum Verbosity
        {
            Entry,
            Info,
            Warning,
            Error,
        }
    }
}
