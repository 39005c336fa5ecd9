/*
 * Request for loading an MSTE file. It pairs the uploaded form file with its MsteFileType, and
 * both are serialized under the data member names file and type.
 */
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste
{
    [DataContract]
    public class LoadMsteFileRequest
    {
        [DataMember(Name = "file")]
        public IFormFile File { get; set; }

        [DataMember(Name = "type")]
        public MsteFileType Type { get; set; }
    }
}
