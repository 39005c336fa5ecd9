/*
 * Abstract base for entries in the folder/view tree: name, ID, optional parent folder, position,
 * view type and a fixed NodeType string supplied by each subclass.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node
{
    [DataContract(Name = "node")]
    public abstract class Node
    {
        /// <summary>
        /// Friendly name of view to display.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Id of parent folder.
        /// </summary>
        [DataMember(Name = "parentFolder")]
        public int? ParentFolder { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so data contract serialization leaves it out.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Serialized even though it has only a getter, so consumers can tell folder nodes from
        /// view nodes.
        /// </summary>
        [DataMember(Name = "nodeType")]
        public abstract string NodeType { get; }

        [DataMember(Name = "type")]
        public ViewType Type { get; set; }
    }
}
