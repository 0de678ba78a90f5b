/*
 * Fields read from the BuildVersion JSON asset: build time and compact version.
 */
namespace LANTAVAN.Utilities.BuildVersion
{
    public class BuildVersionInfo
    {
        public string time;
        public string compact;
    }
}
