/*
 * Abstract base through which each application service exposes its ServiceName, the operation
 * types it supports and a UriName string.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.ServiceRegistry
{
    public abstract class ApplicationServiceDescriptor
    {
        public abstract ServiceName Name { get; }

        public abstract IEnumerable<OperationType> Operations { get; }

        public abstract String UriName { get; }
    }
}
