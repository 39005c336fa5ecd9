/*
 * Builds a sample NotificationTemplate for documentation and returns it as an object through
 * IProvideExamples. The template is created empty and then filled by setting its properties one by
 * one: flags, name, recipient and source lists, device property codes and a status trigger.
 */
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Common.DocumentationExamples.Notifications
{
    /// <summary>
    /// Holds no state, so each call to GetExamples makes a separate template.
    /// </summary>
    public class NotificationTemplateExample : IProvideExamples
    {
        /// <summary>
        /// The caller must cast the result back to NotificationTemplate to read its fields.
        /// </summary>
        public object GetExamples()
        {
            // Recipients, Source and DeviceProperties are arrays, and each shows a small sample.
            var notificationTemplateExample = new NotificationTemplate();

            // Both boolean flags are set to true in this sample.
            notificationTemplateExample.IsEnabled = true;
            notificationTemplateExample.IsInbox = true;
            // The name is free text that only labels the sample.
            notificationTemplateExample.Name = "NoPaper or PaperJam alert notification";
            // Recipients and Source each hold a single sample entry, in a string array.
            notificationTemplateExample.Recipients = new string[] {"recipient@mail.example"};
            // The source id string is shown as an example value only.
            notificationTemplateExample.Source = new string[] {"PD_KYSNBR9070237"};
            // These numeric property codes are given without names, and any change must keep them
            // as ints.
            notificationTemplateExample.DeviceProperties = new int[] {5002, 5003, 5010};

            // TriggerValue is a string, so the number is converted. For an int, ToString gives
            // "33" in any culture.
            notificationTemplateExample.Trigger = new TriggerDefinition()
                                                  {
                                                      PropertyName = TrackedProperty.Status,
                                                      TriggerEvent = TriggerEventType.StatusChanged,
                                                      TriggerParams = new TriggerSettingsParams()
                                                                      {
                                                                          time = new UnresolvedTime
                                                                             {
                                                                                 time = 100
                                                                             }
                                                                      },
                                                      TriggerSetting = TriggerSettings.RemainsUnresolvedFor,
                                                      TriggerValue = 33.ToString()
                                                  };
            // The trigger's TriggerParams sets only time, to 100, and leaves occurence at whatever
            // the TriggerSettingsParams constructor gives.
            return notificationTemplateExample;
        }
    }
}
