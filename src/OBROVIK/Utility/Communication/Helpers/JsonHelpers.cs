/*
 * Converts objects to and from JSON with DataContractJsonSerializer, and every method builds its
 * serializer from one shared settings object that fixes the date pattern and the dictionary
 * layout. The readers catch SerializationException and return default(T), so a failed parse gives
 * null or the type's zero value instead of an exception. CreateFromJsonString encodes the text as
 * UTF-8 into a MemoryStream and hands it to CreateFromJsonStream.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace OBROVIK.Utility.Communication.Helpers
{
    public static class JsonHelpers
    {
        /// <summary>
        /// Read-only and shared, so each call builds a fresh serializer from these settings rather
        /// than caching one per type. UseSimpleDictionaryFormat writes a
        /// Dictionary&lt;string,int&gt; as {"a":1} instead of an array of Key/Value objects.
        /// </summary>
        private static readonly DataContractJsonSerializerSettings _defaultJsonSettings = new DataContractJsonSerializerSettings
        {
            DateTimeFormat = new DateTimeFormat("yyyy-MM-dd'T'HH:mm:ss" +
                                                ".fff"), // Always write date time as iso 8601 (strangely strictly required by portal)!
            UseSimpleDictionaryFormat = true
        };

        public static T CreateFromJsonStream<T>(this Stream stream)
        {
            var serializer = new DataContractJsonSerializer(typeof(T), _defaultJsonSettings);
            T result;
            try
            {
                result = (T)serializer.ReadObject(stream);
            }
            catch (SerializationException)
            {
                // Only a SerializationException is turned into default here; other exceptions from
                // ReadObject, such as stream I/O errors, still propagate.
                result = default;
            }
            return result;
        }

        /// <summary>
        /// Tries the pattern with three fractional-second digits first, then retries with a pattern
        /// that has no fraction, so a value written without milliseconds can still parse.
        /// </summary>
        public static T CreateFromJsonStream2<T>(this Stream stream)
        {
            var serializer = new DataContractJsonSerializer(typeof(T), _defaultJsonSettings);
            T result;
            try
            {
                result = (T)serializer.ReadObject(stream);
            }
            catch (SerializationException)
            {
                var parseSettings = new DataContractJsonSerializerSettings
                {
                    DateTimeFormat = new DateTimeFormat("yyyy-MM-dd'T'HH:mm:ss"),
                    UseSimpleDictionaryFormat = true
                };

                var backupSerializer = new DataContractJsonSerializer(typeof(T), parseSettings);
                try
                {
                    // Rewinds because the failed first read has already consumed the stream, which
                    // means this path needs a seekable stream.
                    stream.Position = 0;
                    result = (T)backupSerializer.ReadObject(stream);
                }
                catch (SerializationException)
                {
                    result = default;
                }
                return result;
            }

            return result;
        }


        public static T CreateFromJsonString<T>(this string json)
        {
            T obj;
            // A null json makes Encoding.UTF8.GetBytes throw before any parsing, and this path
            // uses the single-pattern reader, so it has no fallback.
            using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                obj = CreateFromJsonStream<T>(memoryStream);
            }
            return obj;
        }

        public static void Serialize<T>(T value, Stream s)
        {
            var ser = new DataContractJsonSerializer(typeof(T), _defaultJsonSettings);
            ser.WriteObject(s, value);
            if (s.CanRead)
            {
                var str = new StreamReader(s);
                var jsonString = str.ReadToEnd();
            }
        }

        public static string Serialize<T>(this T value)
        {
            string json;
            var ser = new DataContractJsonSerializer(typeof(T), _defaultJsonSettings);
            using (var memoryStream = new MemoryStream())
            {

                ser.WriteObject(memoryStream, value);
                // ToArray copies the whole buffer whatever the stream's Position is, so no rewind
                // is needed before decoding.
                json = Encoding.UTF8.GetString(memoryStream.ToArray());
            }

            return json;
        }
    }
}
