/*
 * Wires the file storage feature into the host. InitializeInternal adds the file store, its data
 * access layer and an HTTP context accessor to the container as singletons. ActivateInternal then
 * registers the service under its URI name and service name. Shutdown does nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.FileStorage;
using Microsoft.AspNetCore.Http;

namespace OBROVIK.Service.FileStorage.Activation
{
    public class FileStorageActivator : ServiceActivator
    {
        #region Override method

        public override Feature ServiceFeature => Feature.FileStorage;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // The global:: prefix is needed because, inside this namespace, a bare FileStorage
            // resolves to the OBROVIK.Service.FileStorage namespace rather than the Utility class.
            services.AddSingleton<IFileStorage, global::OBROVIK.Utility.FileStorage.FileStorage>();
            services.AddSingleton<IFileStorageDataAccess, FileStorageDataAccess>();
            // A singleton is fine here because HttpContextAccessor reads the current request's
            // context per async flow.
            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // This string matches the descriptor's UriName.
            this.RegisterService("file-storage-service", ServiceName.FileStorageService);
        }

        protected override void ShutdownInternal()
        {

        }

        #endregion
    }
}
