using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.File
{
    /// <summary>
    /// CreateTaskFileRequest, used to create a file for task and save it in content root folder
    /// </summary>
    public class CreateTaskFileRequest
    {
        /// <summary>
        ///     Task definition, it will be save as a file for backup
        /// </summary>
        [DataMember( Name = "taskDefinition" )]
        public ScheduleTaskRequest TaskDefinition { get; set; }
    }
}
