/*
 * A folder entry in the node tree that holds its child nodes and reports "Folder" as its node
 * type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node
{
    [DataContract(Name = "node")]
    public class FolderNode : Node
    {
        private const string nodeType = "Folder";

        public FolderNode()
        {
            // Starts empty so that child nodes can be added right after construction.
            Nodes = new List<Node>();
        }

        public override string NodeType => nodeType;

        [DataMember(Name = "nodes")]
        public List<Node> Nodes { get; set; }
    }
}
