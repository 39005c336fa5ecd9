/*
 * Turns a JSON constraint value into plain objects: an array becomes object[] with nested arrays
 * converted recursively, integers become int, floats become double and strings stay strings.
 * CanConvert accepts any type; in the shown code the converter is applied to
 * PropertyConstraints.Enabled through an attribute. Writing is not supported, and CanWrite being
 * false keeps Json.NET from calling WriteJson.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Converting
{
    public class ArraysJsonConverter : JsonConverter
    {
        public override bool CanRead => true;

        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartArray:
                    // JArray.Load reads the whole array, leaving the reader on its closing token.
                    return ConvertToArray(JArray.Load(reader));
                case JsonToken.Integer:
                    // Integer tokens arrive boxed as long, so they are unboxed as long before the
                    // cast to int.
                    return (int)(long)reader.Value;
                case JsonToken.String:
                    return reader.Value;
                case JsonToken.Float:
                    return (double)reader.Value;
                default:
                    // Null, boolean, object and other tokens throw, and the message names the JSON
                    // path.
                    throw new Exception($"Unsupported constraints json value at '{reader.Path}': primitive value or array expected");
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        private object[] ConvertToArray(JArray jarray)
        {
            var items = new List<object>(jarray.Count);
            foreach (JToken token in jarray)
            {
                switch (token.Type)
                {
                    case JTokenType.Array:
                        items.Add(ConvertToArray((JArray)token));
                        break;
                    case JTokenType.Integer:
                        items.Add((int)(long)((JValue)token).Value);
                        break;
                    case JTokenType.String:
                        items.Add(((JValue)token).Value);
                        break;
                    case JTokenType.Float:
                        items.Add((double)((JValue)token).Value);
                        break;
                    case JTokenType.Comment:
                        break;
                    default:
                        throw new Exception($"Unsupported constraints json value '{token}'': primitive value or array expected");
                }
            }

            return items.ToArray();
        }
    }
}
