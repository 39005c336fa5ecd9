/*
 * Supplies the login path, success page and form fields for the Ccrx login that
 * HttpAuthentificationStrategy posts. The base class finds this page path in the response ETag to
 * confirm success. The field set is larger than the other variant's.
 */
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.LoginController.HttpLogin
{
    internal class HttpCcrxAuthenticationStrategy : HttpAuthentificationStrategy
    {
        private const string _successFile = "/startwlm/Start_Wlm.htm";
        private const string _baseUrl = "/startwlm/login.cgi";
        protected override string SuccessFile => _successFile;

        protected override string BaseUrl => _baseUrl;


        /// <summary>
        /// Credential choice matches the other variant: a non-empty CommandCenterPassword is sent
        /// with an empty user name, otherwise the user access login and password are sent.
        /// </summary>
        protected override Dictionary<string, string> BuildRequestParameters(AdaptorParams adaptorParams)
        {
            bool loginByCommandCenterPasssword = !string.IsNullOrEmpty(adaptorParams.AdaptorLoginParams.CommandCenterPassword);
            var requestParameters = new Dictionary<string, string>();

            requestParameters.Add("func", "authLogin");

            if (loginByCommandCenterPasssword)
            {
                requestParameters.Add("arg01_UserName", string.Empty);
                requestParameters.Add("arg02_Password", adaptorParams.AdaptorLoginParams.CommandCenterPassword);
            }
            else
            {
                requestParameters.Add("arg01_UserName", adaptorParams.AdaptorLoginParams.UserAccessLogin);
                requestParameters.Add("arg02_Password", adaptorParams.AdaptorLoginParams.UserAccessPassword);
            }

            // Both okhtmfile and failhtmfile name the success page. The base class still decides
            // success only from the ETag.
            requestParameters.Add("okhtmfile", _successFile);
            requestParameters.Add("failhtmfile", _successFile);

            // The login type values differ from the other variant: local authentication sends
            // "_mode_off", otherwise "1".
            if (adaptorParams.AdaptorLoginParams.IsLocalAuthentication)
            {
                requestParameters.Add("arg03_LoginType", "_mode_off");
            }
            else
            {
                requestParameters.Add("arg03_LoginType", "1");
            }
            // The account id and domain name fields are always sent empty.
            requestParameters.Add("arg04_LoginFrom", "_wlm_login");
            requestParameters.Add("arg05_AccountId", string.Empty);
            requestParameters.Add("arg06_DomainName", string.Empty);

            return requestParameters;
        }
    }
}
