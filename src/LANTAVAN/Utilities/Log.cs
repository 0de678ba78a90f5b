namespace LANTAVAN.Utilities
{
    /// <summary>
    /// Decides which log lines are written: a line is written when its verbosity is at least the
    /// level set for its type.
    /// </summary>
    public static class Log
    {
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

#if DEBUG
        public static Verbosity ServerLevel = Verbosity.Entry;
#else
        public static Verbosity ServerLevel = Verbosity.Warning;
#endif

        public static bool Validate(Type type, Verbosity verbosity)
        {
            return verbosity >= ServerLevel;
        }
    }
}
