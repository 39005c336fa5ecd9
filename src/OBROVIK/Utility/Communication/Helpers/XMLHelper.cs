/*
 * Converts objects to and from XML strings with an XmlSerializer built for the type argument.
 */
namespace OBROVIK.Utility.Communication.Helpers
{
    using System.IO;
    using System.Xml.Serialization;

    public static class XMLHelper
    {
        public static string Serilize<T>(T model) 
        {
            var serializer = new XmlSerializer(typeof(T));
            using var writer = new StringWriter();
            // StringWriter reports UTF-16, so the XML declaration in the output names that
            // encoding.
            serializer.Serialize(writer, model);
            return writer.ToString();
        }

        public static T Deserilize<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            using var reader = new StringReader(xml);
            return (T) serializer.Deserialize(reader);
        }
    }
}
