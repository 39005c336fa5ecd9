/*
 * Handles a change to a device's certificate list. The event is tracked first; then, if either the
 * old or the new value holds a list, the device's matching trigger settings are loaded and
 * dispatched through the inherited trigger logic.
 */
using Newtonsoft.Json;
using OBROVIK.Manager.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;

namespace OBROVIK.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class CertificateDeletedEventHander : PropertyChangedEventHandler
    {
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            int currentEventTrackingId = ruleService.TrackPropertyChangedEventData(model.Property, model.DeviceId, JsonConvert.SerializeObject(model), model.Timestamp);
            var newCertificateList = JsonConvert.DeserializeObject<IEnumerable<DeviceCertificate>>(model.NewValue);
            var oldCertificateList = JsonConvert.DeserializeObject<IEnumerable<DeviceCertificate>>(model.OldValue);

            // When both values deserialize to null, for example when both are the JSON literal
            // null, the event stays tracked but no trigger runs. The lists are used only for this
            // check.
            if (newCertificateList==null && oldCertificateList==null)
            {
                return;
            }

            var viewIds = GetViewIds(model.DeviceId);

            var triggers = ruleService.GetTriggerSettingForPropertyChangedEvent((int)model.Property, model.DeviceId, viewIds);
            foreach (var trigger in triggers)
            {
                FindAndExecuteTrigger((TriggerSettings)trigger.triggerSettingId, model, ruleService, trigger, currentEventTrackingId);
            }
        }
    }
}
