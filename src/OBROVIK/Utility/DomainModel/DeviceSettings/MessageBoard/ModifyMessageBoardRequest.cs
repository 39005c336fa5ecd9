/*
 * A scheduled UI task request that applies one set of message board changes to the listed device
 * ids.
 */
using OBROVIK.Utility.DomainModel.TaskUi;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "modifyMessageBoardRequest")]
    public class ModifyMessageBoardRequest : ScheduleTaskUiRequest
    {
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "params")]
        public ModifyMessageBoardParams Params { get; set; }
    }
}
