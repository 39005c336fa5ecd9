/*
 * Supplies the login path, success page and form fields for the non-Ccrx login that
 * HttpAuthentificationStrategy posts. The base class finds this page path in the response ETag to
 * confirm success.
 */
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.LoginController.HttpLogin
{
    internal class HttpCcAuthenticationStrategy : HttpAuthentificationStrategy
    {
        private const string _successFile = "/eng/index.htm";
        private const string _baseUrl = "/start/login.cgi";

        protected override string SuccessFile => _successFile;

        protected override string BaseUrl => _baseUrl;

        /// <summary>
        /// A non-empty CommandCenterPassword takes priority and is sent with an empty user name.
        /// Otherwise the user access login and password are sent. Null and empty
        /// CommandCenterPassword both select the second mode.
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

            // okhtmfile reuses SuccessFile, the same path the base class looks for in the response
            // ETag, so changing it also changes the success check.
            requestParameters.Add("okhtmfile", SuccessFile);
            requestParameters.Add("failhtmfile", "/start/StartAccessDenied.htm");

            // Local authentication sends "1". Otherwise the field is still sent, but empty.
            if (adaptorParams.AdaptorLoginParams.IsLocalAuthentication)
            {
                requestParameters.Add("arg03_LoginType", "1");
            }
            else
            {
                requestParameters.Add("arg03_LoginType", string.Empty);
            }

            requestParameters.Add("submit001", "OK");

            requestParameters.Add("language", "../eng/index.htm");

            return requestParameters;
        }
    }
}
