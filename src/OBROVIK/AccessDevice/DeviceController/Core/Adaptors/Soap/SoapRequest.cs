/*
 * Builds the XML text of a SOAP 1.2 call. The caller creates a request with an operation name and
 * namespace, adds parameters one at a time, then calls GetRequest for the envelope. addParam turns
 * each value into an element straight away through ToElement, which writes simple values as XML
 * text and passes complex objects to XmlSerializer. GetRequest wraps the collected elements in the
 * operation element inside Body and adds the token header when a token was given.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// A SOAP 1.2 request: the operation element with its parameters, and the user token in the header.
    /// </summary>
    public class SoapRequest
    {
        public const string EnvelopeNamespace = "http://www.w3.org/2003/05/soap-envelope";
        public const string TokenNamespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization";

        private readonly string prefix;
        private readonly string methodName;
        private readonly string @namespace;
        private readonly string token;
        /// <summary>
        /// Kept in call order, which is the order the parameters appear in the operation element.
        /// </summary>
        private readonly List<XElement> parameters = new List<XElement>();

        public SoapRequest(string prefix, string methodName, string @namespace) : this(prefix, methodName, @namespace, null)
        {
        }

        public SoapRequest(string prefix, string methodName, string @namespace, string token)
        {
            this.prefix = prefix;
            this.methodName = methodName;
            this.@namespace = @namespace;
            this.token = token;
        }

        public string MethodName
        {
            get { return methodName; }
        }

        /// <summary>
        /// Adds the value as the element prefix:name of the operation. Null values are left out.
        /// </summary>
        public void addParam(string prefix, string @namespace, string name, object value)
        {
            if (value == null)
                return;
            // A null namespace puts the parameter element in no namespace.
            XNamespace ns = @namespace ?? string.Empty;
            parameters.Add(ToElement(ns + name, value));
        }

        private static XElement ToElement(XName name, object value)
        {
            Type type = value.GetType();
            // bool is tested first because it is also primitive. This way it is written as XML's
            // lowercase true or false instead of Convert's True or False.
            if (value is bool)
                return new XElement(name, XmlConvert.ToString((bool)value));
            // The invariant culture keeps numbers culture-free; for example, 1.5 stays 1.5 where
            // some cultures would write 1,5.
            if (value is string || type.IsPrimitive || value is decimal)
                return new XElement(name, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            // RoundtripKind keeps the DateTime's kind: UTC values get a Z suffix and local values
            // their offset.
            if (value is DateTime)
                return new XElement(name, XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind));
            if (value is byte[])
                return new XElement(name, Convert.ToBase64String((byte[])value));
            if (type.IsEnum)
                return new XElement(name, EnumText(type, value));

            // Complex objects are serialized with a root element that has the parameter's name and
            // namespace, so they land where a simple value's element would.
            var root = new XmlRootAttribute(name.LocalName) { Namespace = name.NamespaceName };
            var serializer = new XmlSerializer(type, root);
            var doc = new XDocument();
            using (XmlWriter writer = doc.CreateWriter())
            {
                // An empty prefix map stops XmlSerializer from adding its default xsi and xsd
                // namespace declarations to the element.
                var empty = new XmlSerializerNamespaces();
                empty.Add(string.Empty, string.Empty);
                serializer.Serialize(writer, value, empty);
            }
            XElement element = doc.Root;
            // Detaching the root from its temporary document lets it be added to the parameter
            // list.
            element.Remove();
            return element;
        }

        /// <summary>
        /// Uses the member's XmlEnum name when it has one, otherwise the member name. A value that
        /// matches no single member is written by the enum's own ToString.
        /// </summary>
        private static string EnumText(Type type, object value)
        {
            string memberName = Enum.GetName(type, value);
            if (memberName == null)
                return Convert.ToString(value);
            var field = type.GetField(memberName);
            var attr = (XmlEnumAttribute)Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
            return attr != null && attr.Name != null ? attr.Name : memberName;
        }

        /// <summary>
        /// The whole envelope as text.
        /// </summary>
        public string GetRequest()
        {
            XNamespace env = EnvelopeNamespace;
            XNamespace ns = @namespace ?? string.Empty;
            XNamespace auth = TokenNamespace;

            var header = new XElement(env + "Header");
            // The Header element is always written; usertoken is added to it only when the token
            // is non-empty.
            if (!string.IsNullOrEmpty(token))
                header.Add(new XElement(auth + "usertoken", new XElement(auth + "token", token)));

            var operation = new XElement(ns + methodName, parameters);
            // The prefix is declared only on the operation element. When the document is written,
            // that prefix is then used for the operation and for any parameter in the same
            // namespace.
            if (!string.IsNullOrEmpty(prefix))
                operation.Add(new XAttribute(XNamespace.Xmlns + prefix, @namespace));

            var envelope = new XElement(env + "Envelope",
                new XAttribute(XNamespace.Xmlns + "SOAP-ENV", EnvelopeNamespace),
                header,
                new XElement(env + "Body", operation));

            var document = new XDocument(new XDeclaration("1.0", "utf-8", null), envelope);
            using (var writer = new StringWriterWithEncoding())
            {
                // DisableFormatting writes the document on one line with no added whitespace, and
                // the text is logged before it is returned.
                document.Save(writer, SaveOptions.DisableFormatting);
                string text = writer.ToString();
                SoapLogger.LogXml("Request " + methodName, text);
                return text;
            }
        }
    }
}
