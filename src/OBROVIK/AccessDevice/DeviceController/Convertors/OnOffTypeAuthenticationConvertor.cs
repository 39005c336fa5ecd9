/*
 * Converts the authentication ON_OFF_TYPE enum to and from the strings "On" and "Off". In both
 * directions, null input or any other value gives null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Convertor for authentication onoff item
    /// </summary>
    internal sealed class OnOffTypeAuthenticationConvertor : IPropertyConvertor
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
                // The cast unboxes, so value must be a boxed ON_OFF_TYPE. Any other type throws to
                // the caller, because there is no catch here.
                var onOffType = (Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE)value;
                switch (onOffType)
                {
                    // Enum values other than OFF and ON match no case, and ret stays null.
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
                // Matching is exact and case-sensitive. "on" matches no case, and a non-string
                // value becomes null through as; both return null.
                switch (value as string)
                {
                    case ON:  ret = Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON;    break;
                    case OFF: ret = Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.OFF;   break;
                }
            }

            return ret;
        }

        #endregion
    }
}
