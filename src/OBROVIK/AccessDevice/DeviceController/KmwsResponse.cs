/*
 * Carries a reply value together with an error flag and message; KmwsErrorResponse is the preset
 * failure form, with a null value.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
    public class KmwsResponse
    {
        private object value;
        private bool isError;
        private string errorString;

        public object Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Shares the value field with Value: the getter yields null whenever the stored value is
        /// not a string, and the setter overwrites whatever Value held.
        /// </summary>
        public string ValueAsString
        {
            get
            {
                return this.value as string;
            }
            set
            {
                this.value = value;
            }
        }

        public bool IsError
        {
            get
            {
                return this.isError;
            }
            set
            {
                this.isError = value;
            }
        }

        public string ErrorString
        {
            get
            {
                return this.errorString;
            }
            set
            {
                this.errorString = value;
            }
        }
    }

    public class KmwsErrorResponse : KmwsResponse
    {
        public KmwsErrorResponse(string message)
        {
            this.Value = null;
            this.IsError = true;
            this.ErrorString = message;
        }
    }
}
