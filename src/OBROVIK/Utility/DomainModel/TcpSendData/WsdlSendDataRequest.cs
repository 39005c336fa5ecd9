/*
 * Asks to send a list of WSDL commands to several devices, with an optional schedule time.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    public class WsdlSendDataRequest
    {
        public string[] DevicesId { get; set; }
        public List<string> WsdlCommands { get; set; }

        public DateTime? ScheduleAt { get; set; }
    }
}
