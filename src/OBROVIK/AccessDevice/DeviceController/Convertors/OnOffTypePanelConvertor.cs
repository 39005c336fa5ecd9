/*
 * Converts the ON_OFF_TYPE enum used for panel items to and from "On" and "Off". Null input or any
 * other value gives null. Matching in Ui2Vo is exact and case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Convertor for panel onoff item
    /// </summary>
    internal sealed class OnOffTypePanelConvertor : IPropertyConvertor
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
            // ret stays null for null input and for enum values other than ON and OFF.
            Object ret = null;

            if (value != null)
            {
                // The value must be a boxed ON_OFF_TYPE; any other type makes this unboxing cast
                // throw to the caller.
                var onOffType = (Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE)value;
                switch (onOffType)
                {
                    case Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.OFF: ret = OFF; break;
                    case Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON:  ret = ON;  break;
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
                // Exact match only: "off" or a non-string value returns null.
                switch (value as string)
                {
                    case ON:  ret = Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON;  break;
                    case OFF: ret = Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.OFF; break;
                }
            }

            return ret;
        }

        #endregion
    }
}
