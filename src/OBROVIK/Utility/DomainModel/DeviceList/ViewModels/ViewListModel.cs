/*
 * Serializable summary of one view: its ID, its name and how many devices it holds.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList.ViewModels
{
    [DataContract(Name = "viewListModel")]
    public class ViewListModel
    {
        /// <summary>
        /// Nullable, so a summary can be sent without an ID.
        /// </summary>
        [DataMember(Name = "viewId")]
        public int? ViewId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "deviceCount")]
        public int DeviceCount { get; set; }
    }
}
