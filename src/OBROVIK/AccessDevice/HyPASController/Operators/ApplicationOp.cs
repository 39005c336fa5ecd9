/*
 * Reads the device's installed-application table over SNMP, one row per index starting at 1, and
 * answers presence, version and activation questions from it. GetApplication fetches the ID, name,
 * version and state cells of one row. VerifyApplication and GetApplicationList walk the rows
 * upward until they reach an empty ID or the configured maximum, and the Is… checks build on
 * VerifyApplication. Each row costs four SNMP round trips. A connection problem in any of them
 * surfaces as a HyPASControllerException from BaseOperator, while other read errors only yield
 * empty strings or -1.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.HyPASController.Exceptions;
using OBROVIK.AccessDevice.HyPASController.Types;

namespace OBROVIK.AccessDevice.HyPASController.Operators
{
    internal sealed class ApplicationOp : BaseOperator
    {
        /// <summary>
        /// Upper bound on the rows scanned; at 0 or below no row is read, so every lookup finds
        /// nothing and the list comes back empty.
        /// </summary>
        private readonly int _maximumApplicationCount;
        protected readonly ILogger Logger;
        public int MaximalApplicationCount => _maximumApplicationCount;

        public ApplicationOp(IDictionary<string, string> mibDictionary, AdaptorParams adaptorParams, String modelName, int maximalApplicationCount, ILogger logger) : base(mibDictionary)
        {
            Logger = logger;
            _maximumApplicationCount = maximalApplicationCount;
        }

        /// <summary>
        /// Verifies application is active
        /// </summary>
        /// <param name="appId">Application identifier</param>
        /// <param name="isInstalled">Returns application installed indicator</param>
        /// <returns>True if active</returns>
        public bool IsApplicationActivated(string appId, ref bool isInstalled)
        {
            bool ret = false;
            // A null result means no row with this ID was found before the scan stopped, so
            // isInstalled is false; a found row in any state other than activated or trial gives
            // isInstalled true and a false return.
            ApplicationValue appValue = VerifyApplication(appId);
            if (appValue != null)
            {
                isInstalled = true;
                // Trial mode counts as active, so an app in trial returns true just like an
                // activated one.
                if (appValue.ApplicationState == ApplicationValue.EState.eActivated || appValue.ApplicationState == ApplicationValue.EState.eTrialMode)
                {
                    ret = true;
                }
            }
            else
            {
                isInstalled = false;
            }

            return ret;
        }

        /// <summary>
        /// Verifies application is installed
        /// </summary>
        /// <param name="applicationId">Application identifier</param>
        /// <returns>True if installed</returns>
        public bool IsApplicationInstalled(string applicationId)
        {
            bool ret = false;
            ApplicationValue appValue = VerifyApplication(applicationId);
            // VerifyApplication only returns a row whose ID already equals the argument, so the
            // result rests on whether a row was found at all.
            if (appValue != null && appValue.ApplicationID == applicationId)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Verifies application is installed
        /// </summary>
        /// <param name="applicationId">Application identifier</param>
        /// <param name="applicationVersion">Application version</param>
        /// <returns>True if installed</returns>
        public bool IsApplicationInstalled(string applicationId, string applicationVersion)
        {
            bool ret = false;
            ApplicationValue appValue = VerifyApplication(applicationId);
            // The version is compared as an exact ordinal string, so "1.0" and "1.0.0" count as
            // different installs.
            if (appValue != null && appValue.ApplicationID == applicationId && appValue.ApplicationVersion == applicationVersion)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Verifies application is installed
        /// </summary>
        /// <param name="sAppID">Application identifier</param>
        /// <returns>Application value</returns>
        public ApplicationValue VerifyApplication(string sAppID)
        {
            ApplicationValue appValue = null;
            // Example: with a maximum of 5 and rows "a", "b", then an empty slot, looking up "c"
            // reads indices 1, 2 and 3; index 3 returns null, so the scan stops and null is
            // returned.
            for (int i = 1; i <= MaximalApplicationCount; i++)
            {
                ApplicationValue readApp = GetApplication(i);
                if (readApp == null)
                {
                    // The first empty slot ends the scan, so rows placed after a gap are never
                    // reached.
                    break;
                }

                if (readApp.ApplicationID == sAppID)
                {
                    appValue = readApp;
                    break;
                }
            }
            return appValue;
        }

        /// <summary>
        /// Get application list
        /// </summary>
        /// <returns>List of installed app</returns>
        public List<ApplicationValue> GetApplicationList()
        {
            List<ApplicationValue> appValues = new List<ApplicationValue>();
            // Walks the rows the same way as VerifyApplication but keeps every one; an empty first
            // slot gives an empty list rather than null.
            for (int i = 1; i <= MaximalApplicationCount; i++)
            {
                ApplicationValue app = GetApplication(i);
                if (app == null)
                {
                    break;
                }
                appValues.Add(app);
            }
            return appValues;
        }

        /// <summary>
        /// Gets application
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Application value</returns>
        public ApplicationValue GetApplication(int index)
        {
            string applicationId = SendGetMessage(OID_APPLICATION_ID, index);
            string applicationName = SendGetMessage(OID_APPLICATION_NAME, index);
            string applicationVersion = SendGetMessage(OID_APPLICATION_VERSION, index);
            // A failed integer read returns -1 instead of throwing, so the row is still built and
            // its state is then -1.
            int applicationState = SendGetIntMessage(OID_APPLICATION_STATE, index);
            ApplicationValue app = null;
            // The base string getters return an empty string when a cell is missing or holds a
            // single NUL, so a blank ID marks the end of the table.
            if (!string.IsNullOrWhiteSpace(applicationId))
            {
                app = new ApplicationValue(applicationId, applicationName, applicationVersion, applicationState);
            }
            return app;
        }
    }
}
