/*
 * Holds AdvancedConstraints entries keyed by integer in a settable dictionary.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class AdvancedConstraintsFile
    {
        public Dictionary<int, AdvancedConstraints> AdvancedSettings { get; set; }
    }
}
