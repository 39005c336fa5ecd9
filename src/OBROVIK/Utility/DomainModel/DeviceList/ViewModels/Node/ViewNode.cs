/*
 * A leaf entry in the node tree whose NodeType is always "View".
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node
{
    [DataContract(Name = "node")]
    public class ViewNode : Node
    {
        private const string typeName = "View";

        public override string NodeType => typeName;
    }
}
