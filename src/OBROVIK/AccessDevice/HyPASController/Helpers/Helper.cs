/*
 * Maps failures into the controller's own error forms. ConvertException turns any exception into a
 * HyPASControllerException whose message is a key, and ExceptionHandler turns an exception into a
 * HyPasResult by its type or message. A date check rejects years before 2008.
 */
using System;
using System.IO;
using System.Net;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.HyPASController.Exceptions;
using OBROVIK.AccessDevice.HyPASController.Helpers.Extensions;
using OBROVIK.AccessDevice.HyPASController.Models;

namespace OBROVIK.AccessDevice.HyPASController.Helpers
{
    internal sealed class Helper
    {
        internal const int HyPASIntroducedYear = 2008;

        /// <summary>
        /// A default DateTime, year 1, fails; any date in 2008 or later passes.
        /// </summary>
        internal static bool IsDateTimeValidForHyPAS(DateTime dateTime)
        {
            return dateTime.Year >= HyPASIntroducedYear;
        }

        /// <summary>
        /// Order matters. Controller exceptions pass through unchanged. A timeout on the exception
        /// or on its direct inner WebException gives ab_timeout before the broader WebException or
        /// IOException test gives ab_connectionproblem, and anything else gets the https failure
        /// key.
        /// </summary>
        internal static Exception ConvertException(Exception e)
        {
            if (e is HyPASControllerException hyPasEx)
                return hyPasEx;
            
            if (e is WebException)
            {
                if (((WebException) e).Status == WebExceptionStatus.Timeout)
                    return new HyPASControllerException("ab_timeout");
            }
            if (e.InnerException is WebException)
            {
                if (((WebException) e.InnerException).Status == WebExceptionStatus.Timeout)
                    return new HyPASControllerException("ab_timeout");
            }

            if (e is WebException)
                return new HyPASControllerException("ab_connectionproblem");
            if (e is IOException)
                return new HyPASControllerException("ab_connectionproblem");

            return new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
        }

        internal static HyPasResult ExceptionHandler(Exception e)
        {
            HyPasResult result = new HyPasResult {Result = Result.NO_RESULT, Reason = Reason.NONE};

            // Branches run top to bottom and the first match wins; a message of exc_timeout is a
            // timeout. The keys ab_timeout and ab_connectionproblem match nothing here and end as
            // UnknownError.
            if (e is DeviceControllerAuthenticationException)
            {
                result.AuthenticationError();
            }

            else if (e is HTTPSSoapClientException
                     || string.CompareOrdinal(e.Message, "hypas_result_failed_to_send_data_with_https") == 0)
            {
                result.HttpsError();
            }
            else if (e is WebException)
            {
                result.HttpsError();
            }
            else if (string.CompareOrdinal(e.Message, "exc_timeout") == 0)
            {
                result.TimeoutError();
            }
            else if (string.CompareOrdinal(e.Message, "auth_fail") == 0)
            {
                result.AuthenticationError();
            }
            else
            {
                result.UnknownError();
            }

            return result;
        }
    }
}
