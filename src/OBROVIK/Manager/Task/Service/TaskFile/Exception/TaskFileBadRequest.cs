/*
 * An exception type for bad task-file requests, with the three usual constructors passing message
 * and inner exception to System.Exception.
 */
using System;
namespace OBROVIK.Manager.Task.Service.TaskFile.Exception
{
    public class TaskFileBadRequest : System.Exception
    {
        public TaskFileBadRequest()
        {
        }

        public TaskFileBadRequest(string message): base(message)
        {
            
        }
        
        public TaskFileBadRequest(string message, System.Exception inner): base(message, inner)
        {
            
        }
    }
}
