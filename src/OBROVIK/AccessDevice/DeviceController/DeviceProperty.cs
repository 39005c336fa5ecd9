/*
 * Maps between the names and integer values of DeviceProperty's public fields by reflection, and
 * declares OperatorID, an attribute that tags a property with one integer id.
 */
using System.Reflection;
using System;

namespace OBROVIK.AccessDevice.DeviceController
{
    public partial class DeviceProperty
    {
        private static DeviceProperty _deviceProperty = null;
        /// <summary>
        /// Creates the shared instance on first use only to reach its type, then reads the named
        /// public field and unboxes its value as int.
        /// </summary>
        public static int GetPropertyId(System.String propName)
        {
            if (_deviceProperty == null)
            {
                _deviceProperty = new DeviceProperty();
            }
            FieldInfo field = _deviceProperty.GetType().GetTypeInfo().GetField(propName);
            return (int) field.GetValue(field);
        }
        public static System.String GetPropertyName(int propId)
        {
            if (_deviceProperty == null)
            {
                _deviceProperty = new DeviceProperty();
            }
            FieldInfo[] fields = _deviceProperty.GetType().GetTypeInfo().GetFields();
            // Scans the public fields in reflection order and returns the first name whose int
            // value equals propId, or null when none matches.
            for (int i = 0; i < fields.Length; i++)
            {
                if ((int) fields[i].GetValue(fields[i]) == propId)
                {
                    return fields[i].Name;
                }
            }
            return null;
        }
    }

    /// <summary> This class represents OID of Operator ( IOperator)
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Property)]
    internal class OperatorID : System.Attribute
    {
        private int id;
        public OperatorID(int id)
        {
            this.id = id;
        }
        public int ID
        {
            get { return id; }
        }
    }
}
