/*
 * Declares asynchronous reporting of application events and device property changes, each property
 * change keyed by a device id, plus a lookup of the service endpoint.
 */
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.RuleManager;
using System.Threading.Tasks;
using System;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    public interface IRuleManagerClient
    {
        Task ReportEvent(ApplicationEvent applicationEvent);
        Task ReportPropertyChanged(string deviceId, PropertyEvent propertyChangedEvent);
        Task ReportAccountCounterPropertyChanged(string deviceId, AccountCounterPropertyEvent accountCounterPropertyEvent);
        Task<Uri> GetServiceEndpoint();
    }
}
