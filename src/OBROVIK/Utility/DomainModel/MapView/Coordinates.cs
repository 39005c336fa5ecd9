/*
 * A point on a map as two double values, serialized under the short keys x and y.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.MapView
{
    [DataContract(Name = "coordinates")]
    public class Coordinates
    {

        [DataMember(Name = "x")]
        public double XCoordinate { get; set; }

        [DataMember(Name = "y")]
        public double YCoordinate { get; set; }

    }
}
