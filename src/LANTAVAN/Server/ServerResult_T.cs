namespace LANTAVAN.Server
{
    /// <summary>A server call's report with what it answered.</summary>
    public class ServerResult<T> : ServerResult
    {
        public T payload;

        public ServerResult() { }

        public ServerResult(ServerResult source)
        {
            isSuccessful = source.isSuccessful;
            statusCode = source.statusCode;
            error = source.error;
        }
    }
}
