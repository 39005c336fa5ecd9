/*
 * Extends the application event model with a maintenance level, serialized under the
 * maintenanceLevel member name.
 */
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Maintenance
{
    [DataContract(Name = "maintenanceEventModel")]
    public class MaintenanceEventModel : ApplicationEventModel
    {
        #region events

        [DataMember(Name = "maintenanceLevel")]
        public MaintenanceLevel Level { get; set; }

        #endregion
    }
}
