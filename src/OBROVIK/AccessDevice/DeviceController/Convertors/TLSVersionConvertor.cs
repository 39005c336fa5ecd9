/*
 * Maps between the device's array of secure-protocol version enum values and a TSLVesrion object
 * whose Ssl3, Tls1 and Tls2 strings are set to "On" for each version found in the array. Vo2Ui
 * passes the array through GetUiTSLVesrion, and Ui2Vo builds an array back through
 * GetVoTSLVersion. Both return null on null input or on any exception, which they log. Initialize
 * stores nothing, so the convertor keeps no state between calls.
 */
using DeviceSettings = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
    using OBROVIK.AccessDevice.DeviceController.Types;
    using OBROVIK.Utility.Common.Log;

    using SECURE_PROTOCOLS_TLS_VERSION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_TLS_VERSION_TYPE;

    /// <summary>
    /// Convert TSL Protocol Version Toogle to List<string> and vice verse
    /// </summary>
    internal class TLSVersionConvertor : IPropertyConvertor
    {
        #region IPropertyConvertor interface methods

        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILogger<TLSVersionConvertor> logger = Logger.Create<TLSVersionConvertor>();

        /// <summary>
        /// Initialize convertor
        /// </summary>
        /// <param name="convertorData">custom convertor data stone in TorlelinPropertyData.xml</param>
        /// <param name="torlelinProperty">property belonging to the convertor</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// ToUI TSL Version Convert
        /// </summary>
        /// <param name="tls_entry">SECURE_PROTOCOLS_TLS_VERSION_TYPE</param>
        /// <returns>TSL version ON or off</returns>
        private TSLVesrion GetUiTSLVesrion(SECURE_PROTOCOLS_TLS_VERSION_TYPE[] tls_entry)
        {
            // This method only ever writes "On", never "Off", so a field whose version is absent
            // from the array keeps whatever default TSLVesrion gives it.
            TSLVesrion tsl_version_list = new TSLVesrion();

            // A null array throws here; that includes a value of the wrong type, which the as cast
            // in Vo2Ui turns into null. Vo2Ui catches the exception and returns null.
            foreach (DeviceSettings.SECURE_PROTOCOLS_TLS_VERSION_TYPE tls in tls_entry)
            {
                // Enum values other than the three cases fall through with no effect, and a
                // repeated value just sets the same field again.
                switch (tls)
                {
                    // One enum member stands for both SSL 3.0 and TLS 1.0 and maps to Ssl3 alone.
                    // For example, the array {SSL3_0_TLS1_0, TLS1_2} gives Ssl3 "On" and Tls2
                    // "On", and Tls1 is not touched.
                    case DeviceSettings.SECURE_PROTOCOLS_TLS_VERSION_TYPE.SSL3_0_TLS1_0:
                        tsl_version_list.Ssl3 = "On";
                        break;

                    case DeviceSettings.SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_1:
                        tsl_version_list.Tls1 = "On";
                        break;

                    case DeviceSettings.SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_2:
                        tsl_version_list.Tls2 = "On";
                        break;
                }
            }

            return tsl_version_list;
        }

        /// <summary>
        /// To Vo TSL Version Convert
        /// </summary>
        /// <param name="tslVersion">List of TSL version</param>
        /// <returns>SECURE_PROTOCOLS_TLS_VERSION_TYPE</returns>
        private SECURE_PROTOCOLS_TLS_VERSION_TYPE[] GetVoTSLVersion(TSLVesrion tslVersion)
        {
            // The output order is fixed as Ssl3, Tls1, Tls2, whatever order the array had when it
            // was read. For example, Tls2 "On" and Ssl3 "On" give {SSL3_0_TLS1_0, TLS1_2}.
            List<SECURE_PROTOCOLS_TLS_VERSION_TYPE> tls_version = new List<SECURE_PROTOCOLS_TLS_VERSION_TYPE>();

            // The test is an exact, case-sensitive match with "On". Any other string, such as
            // "on", "Off" or an empty string, leaves that version out.
            if (tslVersion.Ssl3 != null && tslVersion.Ssl3.Equals("On"))
            {
                tls_version.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.SSL3_0_TLS1_0);
            }

            if (tslVersion.Tls1 != null && tslVersion.Tls1.Equals("On"))
            {
                tls_version.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_1);
            }

            if (tslVersion.Tls2 != null && tslVersion.Tls2.Equals("On"))
            {
                tls_version.Add(SECURE_PROTOCOLS_TLS_VERSION_TYPE.TLS1_2);
            }
            
            // If no field is "On" the result is an empty array, not null.
            return tls_version.ToArray();
        }

        /// <summary>
        /// Convert TSL Version Modes (On/Off) into TSLVesrion object
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Vo2Ui(object value)
        {
            if (value == null)
            {
                return null;
            }

            TSLVesrion retVal = new TSLVesrion();

            try
            {
                // On success this result replaces the instance created above; on an exception the
                // catch returns null instead.
                retVal = GetUiTSLVesrion(value as SECURE_PROTOCOLS_TLS_VERSION_TYPE[]);
            }
            catch (Exception ex)
            {
                logger.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
             
            return retVal;
        }

        /// <summary>
        /// Convert TSLVesrion object into TSL Version Modes (On/Off)
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Ui2Vo(object value)
        {
            if (value == null)
            {
                return null;
            }

            try
            {
                // A value that is not a TSLVesrion casts to null, so GetVoTSLVersion throws on its
                // first field access and the catch below returns null.
                return GetVoTSLVersion(value as TSLVesrion);
            }
            catch (Exception ex)
            {
                logger.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }

        #endregion
    }
}
