/*
 * Converts secure-protocol hash settings between a SECURE_PROTOCOLS_HASH_TYPE array and a Hash
 * object whose Sha1 and Sha2 fields hold "On". Vo2Ui sets a field to "On" for each type present.
 * Ui2Vo collects the types whose fields are exactly "On". Compare checks a device Hash against a
 * requested one, treating a requested "Off" as matching a device field that is null or "Off".
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using System;
using System.Collections.Generic;
using System.Xml;
using OBROVIK.AccessDevice.DeviceController.Types;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    class HashConvertor : IPropertyConvertor
    {
        #region Members
        private static readonly ILogger logger = OBROVIK.Utility.Common.Log.Logger.Create<HashConvertor>();
        #endregion

        #region Public Methods
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
        }

        public object Vo2Ui(object value)
        {
            Hash result = new Hash();

            if (value == null)
            {
                return null;
            }

            try
            {
                // A value of any other type gives null here, so the foreach throws and the catch
                // returns null.
                var hashTypeValues = value as SECURE_PROTOCOLS_HASH_TYPE[];
                foreach (SECURE_PROTOCOLS_HASH_TYPE hashTypeValue in hashTypeValues)
                {
                    switch (hashTypeValue)
                    {
                        case SECURE_PROTOCOLS_HASH_TYPE.SHA1:
                            {
                                result.Sha1 = "On";
                                break;
                            }

                        case SECURE_PROTOCOLS_HASH_TYPE.SHA2:
                            {
                                result.Sha2 = "On";
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogError("Vo2Ui(): Exception caught:", e);
                return null;
            }
            return result;
        }

        /// <summary>
        /// A non-Hash value makes the cast null, so the first field access throws and null is
        /// returned.
        /// </summary>
        public object Ui2Vo(object value)
        {
            List<SECURE_PROTOCOLS_HASH_TYPE> ret = new List<SECURE_PROTOCOLS_HASH_TYPE>();

            if (value == null)
            {
                return null;
            }

            try
            {
                // The match is ordinal and case-sensitive, so "on" does not count.
                if ((value as Hash).Sha1 != null
                    && (value as Hash).Sha1.Equals("On"))
                {
                    ret.Add(SECURE_PROTOCOLS_HASH_TYPE.SHA1);
                }

                if ((value as Hash).Sha2 != null
                    && (value as Hash).Sha2.Equals("On"))
                {
                    ret.Add(SECURE_PROTOCOLS_HASH_TYPE.SHA2);
                }
            }
            catch (Exception e)
            {
                logger.LogError("Ui2Vo(): Exception caught:", e);
                return null;
            }
            // Order is SHA1 then SHA2, e.g. Sha1 "On" and Sha2 "Off" give {SHA1}.
            return ret.ToArray();
        }

        /// <summary>
        /// Both null count as equal; one null, or either value not a Hash, counts as unequal.
        /// </summary>
        public static bool Compare(object deviceValue, object setValue)
        {
            if ((deviceValue == null) && (setValue == null))
            {
                return true;
            }

            if ((deviceValue == null) || (setValue == null))
            {
                return false;
            }

            if (!(deviceValue is Hash) || !(setValue is Hash))
            {
                return false;
            }

            Hash hashDevice = deviceValue as Hash;
            Hash hashSetValue = setValue as Hash;

            bool sha1Equal;
            // A requested "Off" matches a device field that is null or "Off". Any other requested
            // value needs exact string equality, e.g. device "On" against requested "Off" is
            // unequal.
            if (hashSetValue.Sha1 == "Off")
            {
                sha1Equal = ((hashDevice.Sha1 == null) && (hashSetValue.Sha1 == "Off")) || ((hashDevice.Sha1 == "Off") && (hashSetValue.Sha1 == "Off"));
            }
            else
            {
                sha1Equal = hashDevice.Sha1 == hashSetValue.Sha1;
            }

            bool sha2Equal;
            if (hashSetValue.Sha2 == "Off")
            {
                sha2Equal = ((hashDevice.Sha2 == null) && (hashSetValue.Sha2 == "Off")) || ((hashDevice.Sha2 == "Off") && (hashSetValue.Sha2 == "Off"));
            }
            else
            {
                sha2Equal = hashDevice.Sha2 == hashSetValue.Sha2;
            }

            // Both fields must match.
            return sha1Equal && sha2Equal;
        }
        #endregion
    }
}
