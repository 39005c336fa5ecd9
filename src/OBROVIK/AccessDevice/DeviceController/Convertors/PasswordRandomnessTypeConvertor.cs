/*
 * Maps the device's password randomness setting to an "On"/"Off" switch and back. NO_LIMITATION is
 * shown as "Off" and ONE_LETTER_OR_HIGHER as "On", and Ui2Vo performs the inverse mapping. Any
 * value outside these two pairs converts to null in either direction.
 */
using System;
using System.Xml;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using PASSWORD_RANDOMNESS_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PASSWORD_RANDOMNESS_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Converter object used to convert between VO/UI for PasswordRandomnessTypeConvertor
    /// </summary>
    internal sealed class PasswordRandomnessTypeConvertor : IPropertyConvertor
    {
        #region Const Parameters
        /// <summary>
        /// These are public so other code can compare against the same UI strings. Matching in
        /// Ui2Vo is case-sensitive.
        /// </summary>
        public const string ON = "On";
        public const string OFF = "Off";
        #endregion
        /// <summary>
        /// Initialize the converter
        /// </summary>
        /// <param name="convertorData">unused</param>
        public void Initialize(System.Collections.Generic.List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// Converts from VO to UI
        /// </summary>
        /// <param name="value">VO object</param>
        /// <returns>UI object</returns>
        public object Vo2Ui(object value)
        {
            object returnValue = null;

            if (value != null)
            {
                // The boxed value is unboxed to PASSWORD_RANDOMNESS_TYPE. Any other member of the
                // enum hits no case and leaves the result null.
                switch ((PASSWORD_RANDOMNESS_TYPE)value)
                {
                    case PASSWORD_RANDOMNESS_TYPE.NO_LIMITATION:
                        returnValue = OFF;
                        break;
                    case PASSWORD_RANDOMNESS_TYPE.ONE_LETTER_OR_HIGHER:
                        returnValue = ON;
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Converts from UI to VO
        /// </summary>
        /// <param name="value">UI object</param>
        /// <returns>VO object</returns>
        public object Ui2Vo(object value)
        {
            object returnValue = null;
            string strValue = value as string;

            // Non-string input, and any string other than exactly "On" or "Off" (for example
            // "on"), falls through and returns null.
            if (value is string)
            {
                switch (strValue)
                {
                    case OFF:
                        returnValue = PASSWORD_RANDOMNESS_TYPE.NO_LIMITATION;
                        break;
                    case ON:
                        returnValue = PASSWORD_RANDOMNESS_TYPE.ONE_LETTER_OR_HIGHER;
                        break;
                }
            }
            return returnValue;
        }
    }
}
