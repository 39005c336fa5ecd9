using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DocumentBox
{
    /// <summary>
    /// The short form of a document box that the box lists of one type show.
    /// </summary>
    [DataContract(Name = "documentBoxBase")]
    public class DocumentBoxBase
    {
        [DataMember(Name = "number")]
        public int Number { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "owner")]
        public string Owner { get; set; }

        [DataMember(Name = "isPasswordRequired")]
        public bool IsPasswordRequired { get; set; }

        [DataMember(Name = "usedSpace")]
        public int? UsedSpace { get; set; }

        [DataMember(Name = "filesNumber")]
        public int FilesNumber { get; set; }
    }
}
