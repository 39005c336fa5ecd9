using Newtonsoft.Json;

namespace OBROVIK.Utility.Common.Security.Logger.Converters
{
    /// <inheritdoc />
    /// <summary>
    /// Json converter that lazy serialize object.
    /// Format: none
    /// Example: "Value: {status:json}"
    /// </summary>
    public class JsonValueConverter : ISecureValueConverter
    {
        /// <inheritdoc/>
        /// <summary>
        /// Convert the value to the object that;s lazy serialized to json.
        /// </summary>
        /// <param name="value">Value for converting.</param>
        public object Convert(object value) => new JsonValue(value);

        /// <summary>
        /// Provides an object lazy serialize to json.
        /// </summary>
        private class JsonValue
        {
            /// <summary>
            /// Value to serialize.
            /// </summary>
            private readonly object value;

            /// <summary>
            /// String value that was obtained after serialization.
            /// </summary>
            private string jsonValue;

            /// <summary>
            /// Initializes a new instance of the <see cref="JsonValue"/> class.
            /// </summary>
            /// <param name="value">Value to convert.</param>
            public JsonValue(object value)
            {
                // Only a reference is kept, so later changes to the object before the first
                // ToString call show up in the JSON.
                this.value = value;
            }

            /// <summary>
            /// Serialized the value to json.
            /// </summary>
            /// <returns>Serialized value.</returns>
            public override string ToString() => jsonValue ??= JsonConvert.SerializeObject(value);
        }
    }
}
