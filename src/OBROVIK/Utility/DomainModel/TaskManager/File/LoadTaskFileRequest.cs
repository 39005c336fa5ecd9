using Microsoft.AspNetCore.Http;
using System.IO;
using OBROVIK.Utility.DomainModel.TaskManager.File.Enum;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.File
{
    /// <summary>
    /// LoadTaskFileRequest, used to oad a task file from local directory specified by providing file name. 
    /// located in Content Root folder, or downloaded the file and then load the file
    /// </summary>
    [DataContract]
    public class LoadTaskFileRequest
    {

        /// <summary>
        ///     Uploaded file
        /// </summary>
        [DataMember(Name = "file")]
        public IFormFile File { get; set; }

        /// <summary>
        ///     Load type is uploaded task file or file name
        /// </summary>
        [DataMember( Name = "type" )]
        public TaskFileType Type { get; set; }
    }
}
