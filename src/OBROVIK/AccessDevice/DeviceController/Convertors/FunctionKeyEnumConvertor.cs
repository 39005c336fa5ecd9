/*
 * Converts a function key assignment entry to a two-string UI pair and back. Initialize builds
 * matching ui-to-vo and vo-to-ui tables from "vo"/"ui" attributes. Vo2Ui returns the item type
 * plus a program or application id, passing PROGRAM and APPLICATION through unmapped and
 * translating other types via the table. Ui2Vo reads the pair, maps and parses the type, and fills
 * the matching id field. GetPropertyValue reads fields by reflection and respects their Specified
 * flags.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    class FunctionKeyEnumConvertor : IPropertyConvertor
    {
        #region Members
        private readonly Dictionary<string, string> _ui2Vo = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _vo2UI = new Dictionary<string, string>();
        private KmwsDeviceController.KmwsProperty _kmwsProperty;
        private static readonly Microsoft.Extensions.Logging.ILogger logger = OBROVIK.Utility.Common.Log.Logger.Create<FunctionKeyEnumConvertor>();
        /// <summary>
        /// Static, so one value is shared by every instance; Vo2Ui overwrites it on each call.
        /// </summary>
        private static FUNCTION_KEY_ASSIGN_ITEM_ENTRY entryHolder = new FUNCTION_KEY_ASSIGN_ITEM_ENTRY();
        #endregion

        #region Public Methods
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    XmlNode node = convertorData[i];
                    if (node.Attributes != null)
                    {
                        string vo = node.Attributes.GetNamedItem("vo").Value;
                        string ui = node.Attributes.GetNamedItem("ui").Value;
                        
                        // Later nodes with the same key overwrite earlier ones.
                        _ui2Vo[ui] = vo;
                        _vo2UI[vo] = ui;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("Exception while initializing MapEnumConvertor", e);
                }
            }
            _kmwsProperty = kmwsProperty;
        }

        public object Vo2Ui(object value)
        {
            entryHolder = value as FUNCTION_KEY_ASSIGN_ITEM_ENTRY;
            // The result always has two slots; after an exception, the slots not yet filled stay
            // null.
            String[] retValue = new String[2];
            try 
	        {
                // An unset item_type makes GetPropertyValue return null, so ToString throws and
                // both slots stay null.
                retValue[0] = GetPropertyValue(value, "item_type").ToString();
                switch (retValue[0])
                {
                    case "PROGRAM":
                        // e.g. item_type PROGRAM with program_id 5 gives {"PROGRAM", "5"}.
                        retValue[1] = GetPropertyValue(value, "program_id").ToString();
                        break;
                    case "APPLICATION":
                        retValue[1] = GetPropertyValue(value, "application_id").ToString();
                        break;
                    default:
                        // A type missing from the table throws KeyNotFoundException, leaving slot
                        // 0 as the raw type name and slot 1 null.
                        retValue[0] = _vo2UI[retValue[0].ToString()];
                        retValue[1] = String.Empty;
                        break;
                }
	        }
	        catch(Exception e) 
	        {
                logger.LogError("Exception in FunctionKeyEnumCovertor.Vo2Ui()", e);
	        }
            return retValue;
        }

        public object Ui2Vo(object value)
        {
            // Stays null on any failure: non-enumerable input, an unknown UI key, an unparsable
            // enum or program id.
            object result = null;
            FUNCTION_KEY_ASSIGN_ITEM_ENTRY retValue = new FUNCTION_KEY_ASSIGN_ITEM_ENTRY();
            try
            {
                String[] uiVal = new String[2];
                // Only the first two elements are read, each converted with ToString.
                IEnumerator myEnumerator = (value as IEnumerable).GetEnumerator();
                for (int i = 0; i < 2; i++)
                {
                    myEnumerator.MoveNext();
                    uiVal[i] = myEnumerator.Current.ToString();
                }
                // The UI text is first mapped through the table, then parsed case-insensitively as
                // the enum.
                retValue.item_type = (FUNCTION_KEY_ASSIGN_ITEM_TYPE)Enum.Parse(typeof(FUNCTION_KEY_ASSIGN_ITEM_TYPE), _ui2Vo[uiVal[0]], true);
                if (retValue.item_type == FUNCTION_KEY_ASSIGN_ITEM_TYPE.PROGRAM)
                {
                    // e.g. {"<ui for PROGRAM>", "12"} sets program_id to 12; non-numeric text
                    // throws and null is returned.
                    retValue.program_id = Int32.Parse(uiVal[1]);
                }
                else if(retValue.item_type == FUNCTION_KEY_ASSIGN_ITEM_TYPE.APPLICATION)
                {
                    retValue.application_id = uiVal[1];
                }
                // Both flags are set on every successful path, including when the type is
                // APPLICATION or another type.
                retValue.item_typeSpecified = true;
                retValue.program_idSpecified = true;
                result = retValue;
            }
            catch (Exception e)
            {
                logger.LogError("Exception in FunctionKeyEnumCovertor.Ui2Vo()", e);
            }
            return result;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns null when the XxxSpecified companion is false or on any reflection error, such
        /// as a missing property.
        /// </summary>
        private object GetPropertyValue(object value, string propertyName)
        {
            try
            {
                string specifiedPropertyName = propertyName + "Specified";
                PropertyInfo property = value.GetType().GetProperty(propertyName);
                PropertyInfo propertySpecified = value.GetType().GetProperty(specifiedPropertyName);

                bool isSpecified = true;
                if (propertySpecified != null)
                {
                    isSpecified = bool.Parse(propertySpecified.GetValue(value, null).ToString());
                }

                if (isSpecified)
                {
                    return property.GetValue(value, null);
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        #endregion
    }
}
