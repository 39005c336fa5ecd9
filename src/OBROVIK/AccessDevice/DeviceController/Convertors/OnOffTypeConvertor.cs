/*
 * Converts ON_OFF_TYPE to "On" or "Off" and back, ignoring case in the reverse direction. Null or
 * unmatched input gives null, and a failed parse check is logged.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Convertor for authentication onoff item
    /// </summary>
    internal sealed class OnOffTypeConvertor : IPropertyConvertor
    {
        #region Constants

        /// <summary>
        /// On keyword
        /// </summary>
        public const string ON = "On";

        /// <summary>
        /// Off keyword
        /// </summary>
        public const string OFF = "Off";

        #endregion

        private static readonly ILogger logger = Logger.Create<OnOffTypeConvertor>();

        #region IPropertyConvertor implementation

        /// <inheritdoc/>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <inheritdoc/>
        public Object Vo2Ui(Object value)
        {
            Object ret = null;

            if (value != null)
            {
                Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE onOffType;
                // The TryParse on the value's string form is used only to log. A failed parse does
                // not stop the method.
                if (!Enum.TryParse<Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE>(value.ToString(), out onOffType))
                {
                    logger.LogError("Vo2Ui cannot convert to OnOffType={0}", value);
                }

                // This cast unboxes value directly, so value must already be a boxed ON_OFF_TYPE
                // or this line throws to the caller.
                onOffType = (Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE)value;
                switch (onOffType)
                {
                    case Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.OFF: ret = OFF; break;
                    case Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON: ret = ON; break;
                }
            }

            return ret;
        }

        /// <inheritdoc/>
        public Object Ui2Vo(Object value)
        {
            Object ret = null;

            if (value != null)
            {
                var valueAsString = value as string;
                // Case is ignored, so "on", "ON" and "On" all give ON. A non-string value becomes
                // null through as and matches neither branch.
                if (ON.Equals(valueAsString, StringComparison.OrdinalIgnoreCase))
                {
                    ret = Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON;
                }
                else if (OFF.Equals(valueAsString, StringComparison.OrdinalIgnoreCase))
                {
                    ret = Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.OFF;
                }
            }

            return ret;
        }

        #endregion
    }
}
