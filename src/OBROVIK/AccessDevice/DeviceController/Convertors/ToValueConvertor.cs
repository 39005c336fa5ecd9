/*
 * Moves a single value between a device-side wrapper object that exposes a Value property, which
 * may be paired with a ValueSpecified flag, and the bare value the UI uses. Initialize keeps the
 * property descriptor, and Ui2Vo needs it to create the wrapper from its PropertyTypeName, so
 * Initialize must run before Ui2Vo. Both directions work through reflection and return null on
 * null input, on a missing Value property or on any exception, which they log.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using OBROVIK.Utility.Common.Log;

    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

    using Microsoft.Extensions.Logging;


    /// <summary>
    /// A simple Converter for changing between VO value, and UI custom object.
    /// It sets the value in UI format.
    /// </summary>
    internal class ToValueConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Speicified Value
        /// </summary>
        const string SPECIFIED = "ValueSpecified";

        /// <summary>
        /// Property
        /// </summary>
        const string PROPERTY = "Value";

        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILogger<ToValueConvertor> logger = Logger.Create<ToValueConvertor>();

        /// <summary>
        /// Property
        /// </summary>
        private KmwsDeviceController.KmwsProperty _torlelinProperty;

        #region IPropertyConvertor interface methods

        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            _torlelinProperty = torlelinProperty;
        }

        public object Vo2Ui(object value)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }

                var propInfo = value.GetType().GetTypeInfo().GetProperty(PROPERTY);
                var specProp = value.GetType().GetTypeInfo().GetProperty(SPECIFIED);
                // A type with no Value property cannot be unwrapped, so the result is null rather
                // than the object itself.
                if (propInfo == null)
                {
                    return null;
                }

                // When the flag exists and is false, the value counts as absent. A type without
                // the flag is always read.
                if (specProp != null && !bool.Parse(specProp.GetValue(value, null).ToString()))
                {
                    return null;
                }

                var retVal = propInfo.GetValue(value, null);
                // A wrapper that is set but holds a null Value yields an empty string, so the UI
                // can tell "set but empty" apart from the null returned for an absent value.
                return retVal ?? "";
            }
            catch (Exception ex)
            {
                logger.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
        }

        public object Ui2Vo(object value)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }

                // If the type name cannot be resolved, Type.GetType returns null, CreateInstance
                // throws, and the catch returns null.
                object dirObject = Activator.CreateInstance(Type.GetType(_torlelinProperty.PropertyTypeName));
                var propInfo = dirObject.GetType().GetTypeInfo().GetProperty(PROPERTY);
                var specProp = dirObject.GetType().GetTypeInfo().GetProperty(SPECIFIED);
                if (propInfo == null)
                {
                    return null;
                }

                if (specProp != null)
                {
                    // Setting the flag to true marks the value written next as present, which is
                    // the same flag Vo2Ui checks.
                    specProp.SetValue(dirObject, true, null);
                }

                // The UI value must be assignable to the Value property's type; a mismatch throws,
                // and the catch returns null.
                propInfo.SetValue(dirObject, value, null);
                return dirObject;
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
