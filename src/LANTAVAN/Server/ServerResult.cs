namespace LANTAVAN.Server
{
    /// <summary>What a server call reports: success, status code and error.</summary>
    public class ServerResult
    {
        public bool isSuccessful;
        public int statusCode;
        public string error;
    }
}
