using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class JOB_CHILD_ELEMENT_FAX_CAPABILITY_ENTRY
    {
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fax_numberField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY connection_beginning_speedField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY ecmField;

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fcode_sub_addressField;

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fcode_passwordField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY code_key_idField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY code_send_settingField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY code_box_numberField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY code_box_settingField;

        private int max_occurrenceField;

        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fax_number
        {
            get
            {
                return fax_numberField;
            }
            set
            {
                fax_numberField = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY connection_beginning_speed
        {
            get
            {
                return connection_beginning_speedField;
            }
            set
            {
                connection_beginning_speedField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY ecm
        {
            get
            {
                return ecmField;
            }
            set
            {
                ecmField = value;
            }
        }

        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fcode_sub_address
        {
            get
            {
                return fcode_sub_addressField;
            }
            set
            {
                fcode_sub_addressField = value;
            }
        }

        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fcode_password
        {
            get
            {
                return fcode_passwordField;
            }
            set
            {
                fcode_passwordField = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY code_key_id
        {
            get
            {
                return code_key_idField;
            }
            set
            {
                code_key_idField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY code_send_setting
        {
            get
            {
                return code_send_settingField;
            }
            set
            {
                code_send_settingField = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY code_box_number
        {
            get
            {
                return code_box_numberField;
            }
            set
            {
                code_box_numberField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY code_box_setting
        {
            get
            {
                return code_box_settingField;
            }
            set
            {
                code_box_settingField = value;
            }
        }

        public int max_occurrence
        {
            get
            {
                return max_occurrenceField;
            }
            set
            {
                max_occurrenceField = value;
            }
        }
    }
}
