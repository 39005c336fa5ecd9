/*
 * Document box step: merging options, the boxes to apply and the box types that may be
 * overwritten, readable both from form fields and through the data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "documentBoxConfigurationInfo")]
    public class DocumentBoxConfigurationInfo
    {
        [FromForm(Name = "mergingOptions")]
        [DataMember(Name = "mergingOptions")]
        public OBROVIK.Utility.DomainModel.AddressBook.MergingOptions MergingOptions { get; set; }

        [FromForm(Name = "documentBoxList")]
        [DataMember(Name = "documentBoxList")]
        public IEnumerable<OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox> Boxes { get; set; }

        [FromForm(Name = "overwritableTypes")]
        [DataMember(Name = "overwritableTypes")]
        public List<BoxType> OverwritableTypes { get; set; } = new List<BoxType>();
    }
}
