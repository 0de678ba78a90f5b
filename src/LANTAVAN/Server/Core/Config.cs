namespace LANTAVAN.Server.Core
{
    using System;

    /// <summary>The remote config: values of the last retrieved config.</summary>
    public class Config
    {
        public bool TryGetValue<T>(string key, out T result)
        {
            return ApiAssistant.FetchConfig().TryGetValue(key, out result);
        }

        public void Retrieve(Action<ServerResult> callback)
        {
            ApiAssistant.RetrieveConfig(callback);
        }
    }
}
