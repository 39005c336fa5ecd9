/*
 * Data contract for one message board message as sent to change it. A title and a priority are
 * required, and the title is limited to 30 characters and the body to 300.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "messageBoardModifiedItem")]
    public class MessageBoardModifiedItem
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "title")]
        [Required]
        [MaxLength(30)]
        public string Title { get; set; }

        [DataMember(Name = "body")]
        [MaxLength(300)]
        public string Body { get; set; }

        [DataMember(Name = "priority")]
        [Required]
        public int Priority { get; set; }

        [DataMember(Name = "deviceToShow")]
        public DeviceToShow DeviceToShow { get; set; }

        [DataMember(Name = "messageType")]
        public MessageType MessageType { get; set; }
        
        [DataMember(Name = "placeToShow")]
        public PlaceToShow PlaceToShow { get; set; }

        [DataMember(Name = "priorityShow")]
        public bool PriorityShow { get; set; }

        /// <summary>
        /// Lists every field. PriorityShow sits on a second, indented line because the interpolated
        /// string holds a line break followed by spaces.
        /// </summary>
        public override string ToString() =>
            $"Id - {Id}, Title - {Title}, Body - {Body}, Priority - {Priority}, DeviceToShow - {DeviceToShow}, MessageType - {MessageType}, PlaceToShow - {PlaceToShow}\r\n                PriorityShow - {PriorityShow}";
    }
}
