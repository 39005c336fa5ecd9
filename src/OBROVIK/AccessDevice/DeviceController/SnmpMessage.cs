/*
 * Builds one SNMP request from an adaptor message. The Key setter turns a name into an OID through
 * Mib, and Oid appends any collected table indexes to it. setParameter reads an optional reset
 * flag and an optional "index" entry from the parameter table. toSnmpValue turns the stored value
 * into an SnmpValue for the wire. isOutofTable lets a walk tell when a returned OID has left this
 * key's subtree.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using System.Collections;
using System.Text;
namespace OBROVIK.AccessDevice.DeviceController
{
	public class SnmpMessage:AdaptorMessage
	{
        override public string Key
        {
            set
            {
                // The incoming name is swapped for its OID before the base stores it, so the key
                // field always holds the OID form. Only the setter is overridden, so reads use the
                // base getter.
                value = Mib.Instance.GetOid(value); base.Key = value;
            }

        }
        /// <summary>
        /// Example: key "1.3.6.1.4.1.9" with indexes [2, 15] yields "1.3.6.1.4.1.9.2.15"; with no
        /// indexes the bare key is returned.
        /// </summary>
        virtual public string Oid
        {
            get
            {
                int[] indexes = IndexArray;

                if (indexes.Length == 0)
                {
                    // scalar type does not need indexes
                    return key;
                }
                else
                {
                    // varbinds for tabular type object
                    // format: key + "." + "indexes[0]" + "." + "indexes[1] ..."
                    StringBuilder oid = new StringBuilder(key);
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        oid.Append(".");
                        oid.Append(indexes[i]);
                    }
                    return oid.ToString();
                }
            }

        }

        private const string ZERO_VAL = "0";
        private const string FF_VAL = "255";

        private const byte ZERO_VAL_BYTE = (byte)0;
        private const byte FF_VAL_BYTE = (byte)255;

        private const string PARAM_INDEX = "index";

	    private const string PARAM_RESET = "snmp-reset";
	    /// <summary>
	    /// Defaults to true and changes only when a parameter table carries "snmp-reset", so a
	    /// message that never receives that entry always reports that it needs a reset.
	    /// </summary>
	    private bool needsReset = true;

	    private Hashtable SetNeedsReset
	    {
            set
            {
                if (value.ContainsKey(PARAM_RESET))
                {
                    // Unboxing requires a boxed bool here; any other boxed type under "snmp-reset"
                    // throws InvalidCastException.
                    needsReset = (bool)value[PARAM_RESET];
                }
            }
	    }

	    public override int addIndex(int index)
		{
			// At most five indexes are accepted; once five are stored, further calls return
			// MSG_INVALID_PARAMETER and leave the array and count unchanged.
			if (indexCount == 5)
			{
                return MSG_INVALID_PARAMETER;
			}
			indexArray[indexCount++] = index;
			return 0;
		}
		
		public override int setParameter(Hashtable param)
		{
			if (param != null)
			{
                // The reset flag is applied before the index is added, so it takes effect even
                // when setIndex then reports an error.
                SetNeedsReset =  param;
				return setIndex(param);
			}
			return MSG_INVALID_PARAMETER;
		}
		
		public override void  setType(sbyte t)
		{
			base.setType(t);
			// Setting a type alone is enough to mark the message valid.
			isValid_Renamed_Field = true;
		}
		
		public virtual bool isOutofTable(string oid)
		{
			// An OID that is not this key and does not start with this key and a dot lies outside
			// the table, which tells a walk to stop.
			return !(oid == key || oid.StartsWith(key + "."));
		}
		
		/// <summary>
		/// Maps the stored value by its runtime type: null to NULL, int to INTEGER widened to long,
		/// string and byte[] to OCTET_STRING, and IPAddress to IPADDRESS carried as its text form;
		/// any other type yields null.
		/// </summary>
		public virtual SnmpValue toSnmpValue()
		{
			SnmpValue sv = null;
			if (value_Renamed == null)
			{
				sv = new SnmpValue(SnmpValue.NULL);
			}
			else if (value_Renamed is int)
			{
				sv = new SnmpValue(SnmpValue.INTEGER, (long) ((System.Int32) value_Renamed));
			}
			else if (value_Renamed is string)
			{
				if (((string) value_Renamed).IndexOf((char) ZERO_VAL_BYTE) > 0 || ((string) value_Renamed).IndexOf((char) FF_VAL_BYTE) > 0)
				{
					sv = new SnmpValue(SnmpValue.OCTET_STRING);
				}
				else
				{
					sv = new SnmpValue(SnmpValue.OCTET_STRING);
				}
				sv.SetValue((string) value_Renamed);
			}
			else if (value_Renamed is byte[])
			{
				bool isText = false;
				for (int i = 0; i < ((byte[]) value_Renamed).Length; i++)
				{
					if (((byte[]) value_Renamed)[i] == ZERO_VAL_BYTE || ((byte[]) value_Renamed)[i] == FF_VAL_BYTE)
					{
						isText = true;
						break;
					}
				}

				if (isText)
				{
					sv = new SnmpValue(SnmpValue.OCTET_STRING);
				}
				else
				{
					sv = new SnmpValue(SnmpValue.OCTET_STRING);
				}
				sv.SetValue((byte[]) value_Renamed);
			}
		    else if (value_Renamed is System.Net.IPAddress)
		    {
		        sv = new SnmpValue(SnmpValue.IPADDRESS);
                sv.SetValue(value_Renamed.ToString());
            }
            return sv;
		}

	    public virtual bool NeedsReset()
	    {
	        return needsReset;
	    }


	    private int setIndex(Hashtable param)
	    {
	        // A missing "index" entry unboxes to null and is treated as success; a value that is
	        // not a boxed int throws InvalidCastException.
	        int? index = (int?) param[PARAM_INDEX];

            if (index != null)
            {
                return addIndex(index.Value);
            }

	        return 0;
	    }
	}
}
