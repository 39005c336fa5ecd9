/*
 * Translates exceptions from the device connection into the string keys carried by
 * OptionalFunctionException, and into ResultObject error categories. GetExceptionMessage picks a
 * key by exception type. ConvertException wraps that key unless the exception already carries one.
 * ExceptionToResultObject reads the exception type or message key to choose a result category.
 */
using System;
using System.IO;
using System.Net;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.OptionalFunctionsController.Data;
using OBROVIK.AccessDevice.OptionalFunctionsController.Exceptions;

namespace OBROVIK.AccessDevice.OptionalFunctionsController
{
    public sealed class ExceptionConverter
    {
        public static string GetExceptionMessage(Exception e)
        {
            if (e is WebException)
            {
                var webException = e as WebException;
                if (webException.Status == WebExceptionStatus.Timeout)
                {
                    return "ab_timeout";
                }

                return "ab_connectionproblem";
            }
            // Only a timeout is taken from an inner WebException. Other inner web failures fall
            // through to the later type checks.
            var innerWebException = e.InnerException as WebException;
            if (innerWebException != null && innerWebException.Status == WebExceptionStatus.Timeout)
            {
                return "ab_timeout";
            }
            if (e is IOException)
            {
                return "ab_connectionproblem";
            }
            // Checked before SoapClientException, so the SSL-specific key wins when both types
            // match.
            if (e is HTTPSSoapClientException)
            {
                return "OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL";
            }
            if (e is SoapClientException)
            {
                return "ab_connectionproblem";
            }

            // Unknown
            return "OPTIONAL_FUNCTION_REASON_UNKNOWN";
        }

        public static Exception ConvertException(Exception e)
        {
            if (e is OptionalFunctionException)
            {
                return e;
            }

            // Unknown is default
            return new OptionalFunctionException(GetExceptionMessage(e));
        }

        public static ResultObject ExceptionToResultObject(Exception e)
        {
            var result = new ResultObject();
            result.SetNone();

            // Any WebException, even a timeout, is reported as an enhanced WSD over SSL failure.
            // The ab_ keys from GetExceptionMessage match none of these branches and end as
            // unknown.
            if (e is WebException || "OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL".Equals(e.Message))
            {
                result.SetFailEnhancedWSDoverSSL();
            }
            else if ("exc_timeout".Equals(e.Message))
            {
                result.SetTimeoutError();
            }
            else if ("OPTIONAL_FUNCTION_REASON_AUTH_ERROR".Equals(e.Message))
            {
                result.SetAuthenticationError();
            }
            else
            {
                result.SetUnknown();
            }

            return result;
        }
    }
}
