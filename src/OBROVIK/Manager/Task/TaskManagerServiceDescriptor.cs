/*
 * Registers the task manager as an application service named TaskManager with URI name
 * "task-service", and returns a new empty operation list on every read.
 */
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;
namespace OBROVIK.Manager.Task {
	public class TaskManagerServiceDescriptor : ApplicationServiceDescriptor {
		public override ServiceName Name
		{
			get
			{
				return OBROVIK.Utility.DomainModel.Service.ServiceName.TaskManager;
			}
		}
		public override IEnumerable<OperationType> Operations
		{
			get
			{
				return new List<OperationType>();
			}
		}

		public override string UriName
		{
			get
			{
				return "task-service";
			}
		}
	}
}
