/*
 * Maps a total counter and a color counter to XML. counter is non-nullable and reads 0 when
 * missing, while color_counter stays null.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    public class DeviceLifeCounter
    {
        [XmlElement("counter")]
        public uint counter { get; set; }

        [XmlElement("color_counter")]
        public uint? color_counter { get; set; }
    }
}
