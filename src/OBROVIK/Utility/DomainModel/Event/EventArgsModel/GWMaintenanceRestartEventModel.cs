using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Contract name is spelled "gwMaintenaceRestartEventModel"; payloads must use that exact
    /// spelling.
    /// </summary>
    [DataContract(Name = "gwMaintenaceRestartEventModel")]
    public class GWMaintenanceRestartEventModel : ApplicationEventModel
    {
        /// <summary>
        /// gets or set whether the gateway is reset
        /// </summary>
        [DataMember(Name = "resetGateway")]
        public bool ResetGateway { get; set; }
    }
}
