/*
 * Carries the name and background image id for a new map; the MapInfo constructor copies both into
 * a fresh map.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.MapView
{
    [DataContract(Name = "createMapRequest")]
    public class CreateMapRequest
    {
        [DataMember(Name = "mapName")]
        public string MapName { get; set; }

        [DataMember(Name = "backgroundImageId")]
        public string BackgroundImageId { get; set; }
    }
}
