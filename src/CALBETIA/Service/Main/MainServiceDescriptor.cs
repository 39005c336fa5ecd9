namespace CALBETIA.Service.Main
{
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.DomainModel.ServiceRegistry;
    using System.Collections.Generic;

    /// <summary>
    /// Registers this service under the CALBETIA name, with its supported operations and web path,
    /// for the service registry.
    /// </summary>
    public sealed class MainServiceDescriptor : ApplicationServiceDescriptor
    {
        #region "Static Members"

        public override ServiceName Name => ServiceName.CALBETIA;

        /// <summary>
        /// A new list is built on each read.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType> {
            OperationType.D_Q,
            OperationType.DataFetching
        };

        public override string UriName => "main-service";

        #endregion "Static Members"
    }
}
