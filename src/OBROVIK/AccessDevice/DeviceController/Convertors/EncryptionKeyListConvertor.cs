/*
 * Turns a sequence of encryption key entries into a list of key strings placed by key number, for
 * display only. Initialize does nothing and Ui2Vo always returns null, so no value is converted
 * back.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    #region

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;
    using OBROVIK.Utility.Common.Log;

    #endregion

    internal class EncryptionKeyListConvertor : IPropertyConvertor
    {
        // ReSharper disable once InconsistentNaming
        private static readonly ILogger<EncryptionKeyListConvertor> logger = Logger.Create<EncryptionKeyListConvertor>();

        #region IPropertyConvertor implementation

        public void Initialize(List<XmlNode> convertorData, KmwsProperty kmwsProperty)
        {
            // Nothing to do here
        }

        public object Vo2Ui(object value)
        {
            List<string> keys = new List<string>();
            try
            {
                IEnumerable array = value as IEnumerable;
                if(array == null)
                {
                    return null;
                }
                // An item that is not an ENCRYPTION_KEY_ENTRY throws here; the catch logs it and
                // returns null.
                foreach(ENCRYPTION_KEY_ENTRY item in array)
                {
                    // Empty strings pad the list so that each key lands at index
                    // encryption_key_number - 1; for example, entries numbered 1 and 3 give ["k1",
                    // "", "k3"]. Entries must arrive in rising number order, because a repeated or
                    // lower number is simply appended at the end.
                    while(keys.Count < item.encryption_key_number - 1)
                    {
                        keys.Add(string.Empty);
                    }
                    keys.Add(item.encryption_key);
                }
                // The list is padded to 20 entries. With 20 or more keys already present, nothing
                // is added and nothing is trimmed.
                while(keys.Count < 20)
                {
                    keys.Add(string.Empty);
                }
                return keys;
            }
            catch(Exception ex)
            {
                logger.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
        }

        public object Ui2Vo(object value)
        {
            try
            {
                // Do nothing.
                return null;
            }
            catch(Exception ex)
            {
                logger.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }

        #endregion
    }
}
