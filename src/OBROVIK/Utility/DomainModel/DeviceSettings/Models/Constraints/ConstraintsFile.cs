/*
 * Holds PropertyConstraints entries keyed by integer in a settable dictionary.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class ConstraintsFile
    {
        public Dictionary<int, PropertyConstraints> Properties { get; set; }
    }
}
