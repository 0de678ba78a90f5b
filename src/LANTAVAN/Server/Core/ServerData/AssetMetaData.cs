/*
 * Server record of a bundle in the Parse class AssetMetaData: its name, description, and
 * dependency and platform lists. Each property maps to the Parse field named in its attribute.
 */
namespace LANTAVAN.Server.Core.ServerData
{
    using System.Collections.Generic;
    using Parse;

    [ParseClassName("AssetMetaData")]
    public class AssetMetaData : ServerObject
    {
        [ParseFieldName("name")]
        public string Name
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("description")]
        public string Description
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Can be null on a record without this field; the local copy checks for that before
        /// copying.
        /// </summary>
        [ParseFieldName("dependencies")]
        public IList<string> Dependencies
        {
            get { return GetProperty<IList<string>>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("platforms")]
        public IList<string> Platforms
        {
            get { return GetProperty<IList<string>>(); }
            set { SetProperty(value); }
        }
    }
}
