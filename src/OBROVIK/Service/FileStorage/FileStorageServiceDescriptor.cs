/*
 * Describes the file storage service to the registry. It gives the service name, the URI name
 * shared with the activator, and a new, empty operation list on each read.
 */
using System.Collections;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Service.FileStorage
{
    public class FileStorageServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.FileStorageService;

        public override IEnumerable<OperationType> Operations => new List<OperationType>();

        public override string UriName => "file-storage-service";
    }
}
