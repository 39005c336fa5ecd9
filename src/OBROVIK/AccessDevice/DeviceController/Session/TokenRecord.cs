/*
 * Holds an access string and its encoding type for a session; Valid reports whether the access
 * string is non-empty.
 */
namespace OBROVIK.AccessDevice.DeviceController.Session
{
    public class TokenRecord
    {
        /// <summary>
        /// Sentinel with an empty access string, so Valid returns false for it.
        /// </summary>
        public static readonly TokenRecord Empty = TokenRecord.Create(string.Empty, EncodingType.Hexadecimal);

        public string Access { get; set; }
        public EncodingType EncodingType { get; set; }

        protected TokenRecord() : this(string.Empty)
        {
        }

        protected TokenRecord(string access) : this(access, EncodingType.Base64)
        {
        }

        protected TokenRecord(string access, EncodingType encodingType)
        {
            Access = access;
            EncodingType = encodingType;
        }

        public virtual bool Valid()
        {
            return !string.IsNullOrEmpty(Access);
        }

        public static TokenRecord Create(string access, EncodingType encodingType)
        {
            // The parameterless constructor first sets an empty access string and Base64 encoding.
            // The initializer then overwrites both, so Create(null, Hexadecimal) ends with Access
            // null and Hexadecimal encoding.
            return new TokenRecord
            {
                Access = access,
                EncodingType = encodingType
            };
        }

        public override string ToString()
        {
            return string.Format(
                "Access={0}; EncodingType={1};",
                Access ?? "<null>",
                EncodingType);
        }
    }
}
