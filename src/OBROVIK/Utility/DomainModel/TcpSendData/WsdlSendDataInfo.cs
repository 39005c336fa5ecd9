/*
 * Holds the WSDL command strings for one send task and the id of the reserved task it belongs to.
 */
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    public class WsdlSendDataInfo : IHasReservedTask
    {
        public List<string> WsdlCommands { get; set; }

        public string ReservedTaskId { get; set; }
    }
}
