using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;

namespace OBROVIK.Utility.DomainModel.DocumentBox
{
    /// <summary>
    /// A document box picked by its number and type.
    /// </summary>
    [DataContract(Name = "lockedDocumentBox")]
    public class LockedDocumentBox
    {
        [DataMember(Name = "boxNumber")]
        public int BoxNumber { get; set; }

        [DataMember(Name = "boxType")]
        public BoxType BoxType { get; set; }
    }
}
