/*
 * Handles panel program identification entries through the panel-setting SOAP service, using the
 * base class's count, enumerate, page and destroy sequence. It also adds three calls: read the
 * home-menu capability, read the home-menu item, and write it. Url and Timeout pass straight
 * through to the proxy. Page requests that come back as PREPARING_NOW are repeated every 100 ms.
 * Every result is compared against the device-maintenance RESULT_CODE_TYPE, imported by alias, so
 * SUCCESS, ALL_GET_COMPLETE, PREPARING_NOW and ACCESS_ERROR refer to that enum throughout.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.Utility.Common.Log;
using System.Collections.Generic;
using System.Threading;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.SoapServices.SoapWrappers
{
    public sealed class PanelProgramSoapWrapper : SoapServiceWrapper<PANEL_PROGRAM_IDENTIFICATION_ENTRY>
    {
        public override string Url
        {
            get
            {
                return _service.Url;
            }
            set
            {
                _service.Url = value;
            }
        }
        public override int Timeout
        {
            get
            {
                return _service.Timeout;
            }
            set
            {
                _service.Timeout = value;
            }
        }

        /// <summary>
        /// Static, so all instances share it. Its only use is the warning logged while a page is
        /// still being prepared.
        /// </summary>
        private static readonly ILogger<PanelProgramSoapWrapper> logger = Logger.Create<PanelProgramSoapWrapper>();

        private readonly PanelSettingService _service;

        public PanelProgramSoapWrapper(Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userToken,
            string url, int timeout)
        {
            _service = new PanelSettingService();
            _service.Url = url;
            _service.Timeout = timeout;
            _service.UserToken = userToken;
        }

        /// <summary>
        /// Returns 0 for a null response, a non-success result or an unspecified count, which makes
        /// GetRecordList return an empty list.
        /// </summary>
        protected override int GetRecordCount()
        {
            int count = 0;
            var response = _service.get_panel_program_count(
                new get_panel_program_countRequest());
            if (response != null
               && response.result == RESULT_CODE_TYPE.SUCCESS)
            {
                if (response.countSpecified)
                {
                    count = response.count;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns 0 under the same conditions, and that value still becomes the handle used for
        /// paging and destroying.
        /// </summary>
        protected override int CreateRecordEnumeration()
        {
            int enumeration = 0;
            var parameter = new create_panel_program_enumerationRequest();
            var response = _service.create_panel_program_enumeration(parameter);
            if (response != null
               && response.result == RESULT_CODE_TYPE.SUCCESS)
            {
                if (response.enumerationSpecified)
                {
                    enumeration = response.enumeration;
                }
            }
            return enumeration;
        }
    
        protected override void RetrieveRecordList(int enumeration, List<PANEL_PROGRAM_IDENTIFICATION_ENTRY> list)
        {
            bool isCompleted = false;

            do
            {
                var parameter = new get_panel_program_listRequest() { enumeration = enumeration };
                var response = _service.get_panel_program_list(parameter);
                // There is no attempt counter here. `continue` in a do-while jumps to the loop
                // condition, and isCompleted is still false at that point, so the same page is
                // requested again after the 100 ms sleep.
                if (response.result == RESULT_CODE_TYPE.PREPARING_NOW)
                {
                    logger.LogWarning($"RetrieveRecordList(): Needs to continue if preparing now. Result: {response.result}");
                    Thread.Sleep(100);
                    continue;
                }
                // SUCCESS means more pages follow and ALL_GET_COMPLETE marks the last page.
                // Anything else throws, and batches appended earlier remain in the list.
                if (response.result != RESULT_CODE_TYPE.SUCCESS
                    && response.result != RESULT_CODE_TYPE.ALL_GET_COMPLETE)
                {
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }
                if (response.information != null)
                {
                    list.AddRange(response.information);
                }
                // Example: the results PREPARING_NOW, SUCCESS, ALL_GET_COMPLETE mean three
                // requests and two appended batches.
                isCompleted = (response.result == RESULT_CODE_TYPE.ALL_GET_COMPLETE);

            } while (!isCompleted);
        }

        protected override bool DesctroyRecordEnumeration(int enumeration)
        {
            var parameter = new destroy_panel_program_enumerationRequest();
            parameter.enumeration = enumeration;
            var response = _service.destroy_panel_program_enumeration(parameter);
            return response != null && response.result == RESULT_CODE_TYPE.SUCCESS;
        }

        public override PANEL_PROGRAM_IDENTIFICATION_ENTRY SearchRecordById(string id)
        {
            PANEL_PROGRAM_IDENTIFICATION_ENTRY entry = null;
            var parameter = new search_panel_program_by_idRequest();
            // int.Parse throws FormatException for a non-numeric id and OverflowException for a
            // value outside Int32, before any request is sent.
            parameter.id = int.Parse(id);
            var response = _service.search_panel_program_by_id(parameter);
            if (response != null
               && response.result == RESULT_CODE_TYPE.SUCCESS
               && response.information != null)
            {
                // Returns only the identification part of the information. The result is null if
                // the response is missing, not successful, or has no information.
                entry = response.information.identification_information;
            }
            return entry;
        }

        protected override void UserTokenValueChanged(Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userToken)
        {
            _service.UserToken = userToken;
        }

        /// <summary>
        /// Returns null for a null response, a non-success result or missing information.
        /// </summary>
        public HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY GetPanelHomeMenuItemCapability()
        {
            HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY entry = null;

            var response = _service.get_panel_home_menu_item_capability(
                new get_panel_home_menu_item_capabilityRequest());
            if (response != null
               && response.result == RESULT_CODE_TYPE.SUCCESS
               && response.information != null)
            {
                entry = response.information;
            }
            return entry;
        }

        /// <summary>
        /// On success the information is returned without a null check, so the result can still be
        /// null.
        /// </summary>
        public HOME_MENU_ITEM_INFORMATION_ENTRY GetPanelHomeMenuItem()
        {
            HOME_MENU_ITEM_INFORMATION_ENTRY entry = null;

            var response = _service.get_panel_home_menu_item(
                new get_panel_home_menu_itemRequest());
            if (response != null
               && response.result == RESULT_CODE_TYPE.SUCCESS)
            {
                entry = response.information;
            }
            return entry;
        }

        /// <summary>
        /// Passes the device's result code back unchanged, so callers must inspect it. Returns
        /// ACCESS_ERROR when the response itself is null.
        /// </summary>
        public RESULT_CODE_TYPE SetPanelHomeMenuItem(HOME_MENU_ITEM_INFORMATION_ENTRY entry)
        {
            var parameter = new set_panel_home_menu_itemRequest();
            parameter.information = entry;
            var response = _service.set_panel_home_menu_item(parameter);
            if (response != null)
            {
                return response.result;
            }
            return RESULT_CODE_TYPE.ACCESS_ERROR;
        }

    }
}
