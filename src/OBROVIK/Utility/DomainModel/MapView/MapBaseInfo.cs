/*
 * Summary of a map, with a numeric id, a name and a device count serialized as devicesAmount;
 * MapInfo extends it.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.MapView
{
    [DataContract(Name = "mapBaseInfo")]
    public class MapBaseInfo
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "devicesAmount")]
        public int DevicesAmount { get; set; }
    }
}
