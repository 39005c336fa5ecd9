/*
 * Holds an operation's type, its parameters as a string and a retry count.
 */
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Manager.Task.Models
{
    public class InMemoryOperation
    {
        public OperationType Type { get; set; }

        public string Parameters { get; set; }

        public int Retries { get; set; }
    }
}
