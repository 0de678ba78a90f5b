/*
 * Local support data: a version and a device list, empty at first.
 */
namespace LANTAVAN.Server.Core.LocalData
{
    using System.Collections.Generic;

    public class Support
    {
        public string Version;
        public List<string> Devices = new List<string>();
    }
}
