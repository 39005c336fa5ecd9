using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// This request has no DataContract attributes, so any serializer that uses it falls back to
    /// default public property naming.
    /// </summary>
    public class RefreshDeviceRequest
    {
        /// <summary>
        /// Represents identifiers of targets for refretsh operation (iventory, alert)
        /// </summary>
        public IEnumerable<string> TargetIds { get; set; }
        public TargetType TargetType { get; set; }
        /// <summary>
        /// Categories selects which refresh operations run against each target.
        /// </summary>
        public IEnumerable<OperationType> Categories { get; set; }
    }
}
