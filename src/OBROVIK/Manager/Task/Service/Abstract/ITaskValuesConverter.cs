/*
 * Contract for turning a stream into a ScheduleTaskRequest through a single Deserialize method.
 */
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.IO;
using System.Threading.Tasks;

namespace OBROVIK.Manager.Task.Service.Abstract
{
    public interface ITaskValuesConverter
    {
        ScheduleTaskRequest Deserialize(Stream stream);
    }
}
