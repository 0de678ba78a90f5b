/*
 * Parse Announcement record with the URLs of its full-screen and pop-up images. Each property
 * reads or writes the Parse field named in its attribute.
 */
namespace LANTAVAN.Server.Core.ServerData
{
    using Parse;

    [ParseClassName("Announcement")]
    public class Announcement : ServerObject
    {
        [ParseFieldName("fullScreenUrl")]
        public string FullScreenUrl
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("popImageUrl")]
        public string PopImageUrl
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
    }
}
