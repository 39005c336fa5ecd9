namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// SSL/TSL Ver element
    /// </summary>
    public class TSLVesrion : BaseDeviceControllerType
    {
        /// <summary>
        /// SSL3 value.
        /// </summary>
        private string ssl3;
        /// <summary>
        /// TSL1 value.
        /// </summary>
        private string tls1;
        /// <summary>
        /// TSL2 value.
        /// </summary>
        private string tls2;

        /// <summary>
        /// Gets or sets Ssl3
        /// </summary>
        public string Ssl3
        {
            get
            {
                return this.ssl3;
            }

            set
            {
                this.ssl3 = value;
            }
        }

        /// <summary>
        /// Gets  or sets Tls1
        /// </summary>
        public string Tls1
        {
            get
            {
                return this.tls1;
            }

            set
            {
                this.tls1 = value;
            }
        }

        /// <summary>
        /// Gets or sets Tls2
        /// </summary>
        public string Tls2
        {
            get
            {
                return this.tls2;
            }

            set
            {
                this.tls2 = value;
            }
        }

        /// <summary>
        /// Compares two objects
        /// </summary>
        /// <param name="obj">Object to compare with</param>
        /// <returns>
        /// True if both objects are equal
        /// </returns>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            // Null and "Off" are interchangeable on both sides, and any other value must match
            // exactly, case included. An empty string is a wildcard only in the object passed in.
            // For example, obj.Tls1 "" matches any this.Tls1, but this.Tls1 "" against obj.Tls1
            // null does not match.
            if (obj is TSLVesrion)
            {
                TSLVesrion compareWithObj = (TSLVesrion)obj;

                // Comparison of every single property considering "leaving as blanks" of any
                // of those properties
                isEqual = (compareWithObj.Ssl3 == string.Empty || ((compareWithObj.Ssl3 == null || "Off".Equals(compareWithObj.Ssl3)) && (this.Ssl3 == null || "Off".Equals(this.Ssl3)) || compareWithObj.Ssl3 == this.Ssl3)) &&

                           (compareWithObj.Tls1 == string.Empty || ((compareWithObj.Tls1 == null || "Off".Equals(compareWithObj.Tls1)) && (this.Tls1 == null || "Off".Equals(this.Tls1)) || compareWithObj.Tls1 == this.Tls1)) &&

                           (compareWithObj.Tls2 == string.Empty || ((compareWithObj.Tls2 == null || "Off".Equals(compareWithObj.Tls2)) && (this.Tls2 == null || "Off".Equals(this.Tls2)) || compareWithObj.Tls2 == this.Tls2));
            }

            return isEqual;
        }

        /// <summary>
        /// Performs object initialization.
        /// </summary>
        protected override void Init()
        {
            // These names must keep the properties' exact spelling, since the compiler does not
            // check them.
            base.savePropertiesNames.Add("Ssl3");
            base.savePropertiesNames.Add("Tls1");
            base.savePropertiesNames.Add("Tls2");
        }
    }
}
