/*
 * Reads HyPas application entries from the device's application-management SOAP service, using the
 * base class's sequence: count, open an enumeration, page through it, then destroy it. Url and
 * Timeout store nothing of their own and read and write the generated proxy directly, so the proxy
 * always holds the current settings. The constructor gives URL, timeout and token to the proxy,
 * and later token changes reach it through UserTokenValueChanged. Results are compared against
 * this namespace's RESULT_CODE_TYPE, which uses RESULT_CODE_SUCCESS and RESULT_CODE_RESULT_END.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.SoapServices.SoapWrappers
{
    public sealed class HyPasApplicationSoapWrapper : SoapServiceWrapper<HYPAS_APPLICATION_ENTRY>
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
        /// Created once in the constructor; every request and property on this wrapper goes through
        /// this proxy.
        /// </summary>
        private readonly HypasApplicationManagementService _service;

        public HyPasApplicationSoapWrapper(Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userToken, 
            string url, int timeout)
        {
            _service = new HypasApplicationManagementService();
            _service.Url = url;
            _service.Timeout = timeout;
            _service.UserToken = userToken;
        }

        /// <summary>
        /// Returns 0 when the response is null, is not successful, or does not flag its count as
        /// specified. The base GetRecordList treats 0 as nothing to fetch and opens no enumeration.
        /// </summary>
        protected override int GetRecordCount()
        {
            int count = 0;
            var response = _service.get_hypas_application_count(
                new get_hypas_application_countRequest());
            if (response != null
               && response.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                if (response.countSpecified)
                {
                    count = response.count;
                }
            }
            return count;
        }

        /// <summary>
        /// Falls back to 0 under the same conditions, and GetRecordList passes whatever comes back
        /// as the handle to the list and destroy calls.
        /// </summary>
        protected override int CreateRecordEnumeration()
        {
            int enumeration = 0;
            var parameter = new create_hypas_application_enumerationRequest();
            var response = _service.create_hypas_application_enumeration(parameter);
            if (response != null
               && response.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                if (response.enumerationSpecified)
                {
                    enumeration = response.enumeration;
                }
            }
            return enumeration;
        }

        /// <summary>
        /// Requests pages with the same handle until the device reports RESULT_END, appending each
        /// batch to the caller's list, including the final one. Any result other than success or
        /// end throws DeviceControllerException, and batches already added stay in the list.
        /// Example: the results SUCCESS, SUCCESS, RESULT_END mean three requests and three appended
        /// batches.
        /// </summary>
        protected override void RetrieveRecordList(int enumeration, List<HYPAS_APPLICATION_ENTRY> list)
        {
            bool isCompleted = false;
            do
            {
                var parameter = new get_hypas_application_listRequest() { enumeration = enumeration };
                var response = _service.get_hypas_application_list(parameter);
                if (response.result != RESULT_CODE_TYPE.RESULT_CODE_SUCCESS
                    && response.result != RESULT_CODE_TYPE.RESULT_CODE_RESULT_END)
                {
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }
                // A page can carry no entries, and skipping null keeps AddRange from throwing.
                if (response.hypas_application != null)
                {
                    list.AddRange(response.hypas_application);
                }
                isCompleted = (response.result == RESULT_CODE_TYPE.RESULT_CODE_RESULT_END);

            } while (!isCompleted);
        }

        protected override bool DesctroyRecordEnumeration(int enumeration)
        {
            var parameter = new destroy_hypas_application_enumerationRequest();
            parameter.enumeration = enumeration;
            var response = _service.destroy_hypas_application_enumeration(parameter);
            // True only for a non-null response that carries the success code.
            return response != null && response.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS;
        }

        /// <summary>
        /// Sends the id unchanged as the application number. Returns null when the response is
        /// missing or not successful.
        /// </summary>
        public override HYPAS_APPLICATION_ENTRY SearchRecordById(string id)
        {
            HYPAS_APPLICATION_ENTRY entry = null;
            var parameter = new search_hypas_application_by_idRequest();
            parameter.application_number = id;
            var response = _service.search_hypas_application_by_id(parameter);
            if (response != null
               && response.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                entry = response.hypas_application;
            }
            return entry;
        }

        protected override void UserTokenValueChanged(Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userToken)
        {
            _service.UserToken = userToken;
        }
    }
}
