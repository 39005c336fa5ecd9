/*
 * Wires the view service into the host. InitializeInternal adds the view and export services,
 * their data access, the task manager client, the localizer and the HTTP context accessor as
 * singletons. ActivateInternal registers the service by its URI name together with the export
 * operations it handles. ServiceFeature ties the service to the Views feature, and shutdown has
 * nothing to release.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.DeviceListView;
using OBROVIK.DataAccess.Data.Reports;
using OBROVIK.Service.View.Services;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Export.Services;

namespace OBROVIK.Service.View.Activation
{
    /// <summary>
    /// Starts the view service: folders and views, and the export worker that ViewsController
    /// carries, which the task manager notifies of the export operations.
    /// </summary>
    public class ViewServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Views;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IViewService, ViewService>();
            services.AddSingleton<IExportService, ExportService>();
            services.AddSingleton<IViewDataAccess, ViewDataAccess>();
            services.AddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.AddSingleton<IReportsDataAccess, ReportsDataAccess>();
            // ViewService schedules export tasks and reads their results through this client.
            services.AddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.AddSingleton<ILocalizer, Localizer>();
            // ViewService reads the current user from the HTTP context when scheduling exports, so
            // it needs this accessor.
            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The URI name stays equal to ViewServiceDescriptor.UriName.
            this.RegisterService("view-service", ServiceName.ViewService, ViewServiceDescriptor.ExportOperations);
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
