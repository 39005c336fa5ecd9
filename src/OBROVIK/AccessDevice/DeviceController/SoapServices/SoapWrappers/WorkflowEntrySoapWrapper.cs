/*
 * Reads workflow entries through the panel-setting SOAP service, using the base count, enumerate,
 * page and destroy sequence, and keeps only the common part of each workflow. Url and Timeout pass
 * through to the proxy. When a page is still being prepared, it waits in 5-second steps up to 12
 * times and throws if the page is still not ready. Result codes come from the device-maintenance
 * enum imported by alias, as in the panel program wrapper.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.SoapServices.SoapWrappers
{
    public sealed class WorkflowEntrySoapWrapper : SoapServiceWrapper<WORKFLOW_COMMON_ENTRY>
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
        /// Created in the constructor and used for every request and property.
        /// </summary>
        private readonly PanelSettingService _service;

        public WorkflowEntrySoapWrapper(Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userToken,
            string url, int timeout)
        {
            _service = new PanelSettingService();
            _service.Url = url;
            _service.Timeout = timeout;
			_service.UserToken = userToken;
        }

        /// <summary>
        /// Returns 0 for a null response, a non-success result or an unspecified count, so
        /// GetRecordList skips the enumeration.
        /// </summary>
        protected override int GetRecordCount()
        {
            int count = 0;
            var response = _service.get_workflow_information_count(
                new get_workflow_information_countRequest());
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
        /// Returns 0 under the same conditions, and GetRecordList passes that value on as the
        /// handle.
        /// </summary>
        protected override int CreateRecordEnumeration()
        {
            int enumeration = 0;
            var parameter = new create_workflow_information_enumerationRequest();
            var response = _service.create_workflow_information_enumeration(parameter);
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

        protected override void RetrieveRecordList(int enumeration, List<WORKFLOW_COMMON_ENTRY> list)
        {
            bool isCompleted = false;
            do
            {
                var parameter = new get_workflow_information_listRequest() { enumeration = enumeration };
                var response = _service.get_workflow_information_list(parameter);
                // The counter is reset for every page, so each page gets its own 12 retries.
                int retry = 12;
                // Worst case per page: the first request plus 12 retries, which makes 13 requests
                // and 60 seconds of sleeping. If the result is still PREPARING_NOW after that, the
                // check below throws, because it is neither SUCCESS nor ALL_GET_COMPLETE.
                while (retry > 0 && response.result == RESULT_CODE_TYPE.PREPARING_NOW)
                {
                    Thread.Sleep(5 * 1000);
                    response = _service.get_workflow_information_list(parameter);
                    retry--;
                }
                // SUCCESS means more pages follow and ALL_GET_COMPLETE marks the last page. Any
                // other result throws, and batches already appended stay in the list.
                if (response.result != RESULT_CODE_TYPE.SUCCESS
                    && response.result != RESULT_CODE_TYPE.ALL_GET_COMPLETE)
                {
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }
                if (response.workflow_information != null)
                {
                    // Each element is reduced to its common member, so the list holds
                    // WORKFLOW_COMMON_ENTRY values.
                    list.AddRange(response.workflow_information.Select(entry => entry.common));
                }
                isCompleted = (response.result == RESULT_CODE_TYPE.ALL_GET_COMPLETE);

            } while (!isCompleted);
        }

        protected override bool DesctroyRecordEnumeration(int enumeration)
        {
            var parameter = new destroy_workflow_information_enumerationRequest();
            parameter.enumeration = enumeration;
            var response = _service.destroy_workflow_information_enumeration(parameter);
            return response != null && response.result == RESULT_CODE_TYPE.SUCCESS;
        }

        public override WORKFLOW_COMMON_ENTRY SearchRecordById(string id)
        {
            WORKFLOW_COMMON_ENTRY entry = null;
            var parameter = new search_workflow_information_by_idRequest();
            // int.Parse throws for a non-numeric or out-of-range id before the request is made.
            parameter.workflow_id = int.Parse(id);
            var response = _service.search_workflow_information_by_id(parameter);
            if (response != null
               && response.result == RESULT_CODE_TYPE.SUCCESS
               && response.workflow_information != null)
            {
                // Returns null when the response is missing, is not successful, or carries no
                // workflow.
                entry = response.workflow_information;
            }
            return entry;
        }

        protected override void UserTokenValueChanged(Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userToken)
        {
            _service.UserToken = userToken;
        }
    }
}
