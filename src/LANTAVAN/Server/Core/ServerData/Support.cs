/*
 * Parse "Support" class holding a version string and a device list copied from the local Support
 * model. The constructor and Populate copy the same two fields, so an existing object can be
 * refreshed in place instead of replaced.
 */
namespace LANTAVAN.Server.Core.ServerData
{
    using System.Collections.Generic;
    using Parse;

    [ParseClassName("Support")]
    public class Support : ServerObject
    {
        public Support()
        {
        }

        public Support(LocalData.Support localSupport)
        {
            Version = localSupport.Version;
            Devices = localSupport.Devices;
        }

        [ParseFieldName("version")]
        public string Version
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("devices")]
        public IList<string> Devices
        {
            get { return GetProperty<IList<string>>(); }
            set { SetProperty(value); }
        }

        public void Populate(LocalData.Support localSupport)
        {
            Version = localSupport.Version;
            Devices = localSupport.Devices;
        }
    }
}
