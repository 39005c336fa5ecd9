/*
 * Converts a digital note between its SOAP form, DIGITAL_NOTE_INFORMATION_ENTRY, and MessageBoard.
 * Vo2Ui copies only fields whose Specified flags are set, maps enum fields to strings through
 * three singleton convertors, and turns device line feeds into the platform newline. Ui2Vo
 * reverses this, sets the Specified flags itself and turns newlines back into "\n". Dates pass
 * through DateTimeEntryConvertor. Both methods return null for null input, and Ui2Vo also returns
 * null when any step throws.
 */
using System;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// IPropertyConvertor class to be used to convert a single line of a given Information Board Notice entry.
    /// </summary> 
    public sealed class MessageBoardItemConvertor 
    {
        private static readonly ILogger logger = Logger.Create<MessageBoardItemConvertor>();


        ///<inheritdoc/>
        public Object Vo2Ui(OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.DIGITAL_NOTE_INFORMATION_ENTRY value)
        {
            MessageBoard item = null;

            if (value != null)
            {
                item = new MessageBoard();
                // Optional fields that are not Specified keep MessageBoard's own defaults instead
                // of the SOAP defaults.
                if (value.idSpecified)
                {
                    item.Id = value.id;
                }
                if (value.message_information != null && value.message_information.title != null)
                {

                    item.Title = value.message_information.title;
                }
                if (value.prioritySpecified)
                {
                    item.Priority = value.priority;
                }
            
                // These two enum fields are converted with no Specified check, unlike data_type
                // and the on/off flag below.
                item.DeviceToShow = MessageBoardDeviceToShowConverter.Instance.ToString(value.display_area);
                item.PlaceToShow = MessageBoardPlaceToShowConvertor.Instance.ToString(value.panel_display_target);

                if (value.data_typeSpecified)
                {
                    item.Type = MessageBoardTypeConvertor.Instance.ToString(value.data_type);
                }
                if (value.showing_information_boardSpecified)
                {
                    // ON gives true; OFF and any other value give false.
                    item.PriorityShow = value.showing_information_board == Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON ? true : false;
                }
                if (value.message_information != null)
                {
                    item.Body = value.message_information.body;
                    if (item.Body != null)
                    {
                        // replace new lines codes to NewLine for Window
                        item.Body = item.Body.Replace("\n", Environment.NewLine);
                    }
                    if (value.message_information.last_update != null)
                    {
                        // The year is shifted up by 1900 and the month by 1, so a device month of
                        // 0 becomes 1.
                        item.LastUpdate = DateTimeEntryConvertor.Convertor.ToApplication(value.message_information.last_update);
                    }
                }
            }
            return item;
        }

        ///<inheritdoc/>
        public Object Ui2Vo(OBROVIK.AccessDevice.DeviceController.Types.MessageBoard item)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.DIGITAL_NOTE_INFORMATION_ENTRY value = null;

            if (item != null)
            {
                value = new Core.Services.Soap.DeviceSettingManagement.PanelSettings.DIGITAL_NOTE_INFORMATION_ENTRY();
                try
                {
                    // An Id of 0 counts as no id, so idSpecified stays false and no id is sent.
                    if (item.Id != 0)
                    {
                        value.id = item.Id;
                        value.idSpecified = true;
                    }
                    value.message_information = new Core.Services.Soap.DeviceSettingManagement.PanelSettings.DIGITAL_NOTE_MESSAGE_ENTRY();
                    if (item.Title != null)
                    {
                        value.message_information.title = item.Title;
                    }
                    // Priority is always marked as specified, even when it is 0.
                    value.priority = item.Priority;
                    value.prioritySpecified = true;
                    // display_area is sent only for a non-empty DeviceToShow. PlaceToShow and Type
                    // are converted below with no such check.
                    if (!string.IsNullOrEmpty(item.DeviceToShow))
                    {
                        value.display_area = MessageBoardDeviceToShowConverter.Instance.ToEnum(item.DeviceToShow);
                        value.display_areaSpecified = true;
                    }
                    value.panel_display_target = MessageBoardPlaceToShowConvertor.Instance.ToEnum(item.PlaceToShow);
                    value.data_type = MessageBoardTypeConvertor.Instance.ToEnum(item.Type);
                    value.data_typeSpecified = true;
                    value.showing_information_board = item.PriorityShow ? Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON : Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.OFF;
                    value.showing_information_boardSpecified = true;
                    if (item.Body != null)
                    {
                        // replace CR(Window NewLine) to LF.
                        value.message_information.body = item.Body.Replace(Environment.NewLine, "\n");
                    }
                    // last_update is always filled, shifted back by 1900 years and one month. If
                    // this or any earlier step throws, the whole value is discarded.
                    value.message_information.last_update = DateTimeEntryConvertor.Convertor.ToService(item.LastUpdate);
                }
                catch (System.Exception e)
                {
                    // Just to log an error for troubleshooting. Don't re-throw exception to calling layer
                    logger.LogError("Ui2Vo(): Exception caught while converting DigitalNote from UI to VO:", e); 
                    // Oops something wrong, don't sent partially constructed value to VO.
                    value = null; 
                }
            }

            return value;
        }
    }
}
