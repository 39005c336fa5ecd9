/*
 * Reads a whole SOAP response into memory, splits it into parts, and exposes the XML part as
 * ResultString and the other parts in MessageParts. Data that does not start with a MIME boundary
 * line is stored whole as the XML part; otherwise Split walks the multipart parts in order.
 * OutputStream then takes the first element of the SOAP Body, throws on a Fault, and re-roots that
 * element under the name the return type's XmlSerializer expects. IndexOf, Replace and
 * GetXOPElement work on raw part bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// Splits a SOAP response (plain or MIME multipart with XOP parts) into its parts and gives the
    /// body's answer element, named as the expected type's root, for the XmlSerializer.
    /// </summary>
    public class SoapResponseParser
    {
        public const string FileStoreCompletedEvent = "FILE_STORE_COMPLETED_EVENT";
        public const string SoapXmlPart = "soap-xml";

        /// <summary>
        /// Keys are soap-xml for the XML part; every other part is keyed by its Content-ID without
        /// angle brackets, or by partN when it has none.
        /// </summary>
        private readonly Dictionary<string, byte[]> messageParts = new Dictionary<string, byte[]>();
        private readonly Type retType;
        private readonly string rootName;
        private readonly bool storeToFile;

        public SoapResponseParser(Stream content, Type retType, string rootName, bool storeToFile)
        {
            this.retType = retType;
            this.rootName = rootName;
            this.storeToFile = storeToFile;
            byte[] data;
            // The stream is read to its end once, so it need not be seekable, and every part is
            // cut from this one array.
            using (var ms = new MemoryStream())
            {
                content.CopyTo(ms);
                data = ms.ToArray();
            }
            Split(data);
        }

        public Dictionary<string, byte[]> MessageParts
        {
            get { return messageParts; }
        }

        /// <summary>
        /// The text of the XML part.
        /// </summary>
        public string ResultString { get; private set; }

        public Stream OutputStream()
        {
            XDocument doc = XDocument.Parse(ResultString);
            // Elements are matched by local name only, so the Body is found whatever namespace the
            // envelope uses.
            XElement body = doc.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
            if (body == null)
                throw new InvalidOperationException("SOAP response has no Body");
            // Only the first child of Body is used; any further children are ignored.
            XElement answer = body.Elements().FirstOrDefault();
            if (answer == null)
                throw new InvalidOperationException("SOAP response Body is empty");
            // The Fault is reloaded as an XmlDocument of the whole response, which is what
            // SoapClientException receives.
            if (answer.Name.LocalName == "Fault")
            {
                var faultDoc = new XmlDocument();
                faultDoc.LoadXml(ResultString);
                throw new SoapClientException(faultDoc);
            }

            // The answer keeps its attributes and children but takes the expected root name. For
            // example, a getDataResponse element becomes DataResult when retType has
            // [XmlRoot("DataResult")]. Namespace declarations are dropped because the writer adds
            // the ones the names need.
            var root = new XElement(ExpectedRootName(), answer.Attributes().Where(a => !a.IsNamespaceDeclaration), answer.Nodes());
            var output = new MemoryStream();
            // Writes UTF-8 without a byte order mark. CloseOutput false keeps the MemoryStream
            // open after the writer is disposed, so it can be rewound and returned.
            using (var writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false }))
            {
                root.Save(writer);
            }
            output.Position = 0;
            return output;
        }

        /// <summary>
        /// rootName wins when given, then the XmlRoot element name, then the type's name; the
        /// namespace comes only from XmlRoot. For example, a type Foo with no XmlRoot and a null
        /// rootName gives Foo in no namespace.
        /// </summary>
        private XName ExpectedRootName()
        {
            string name = retType.Name;
            string ns = string.Empty;
            var attr = (XmlRootAttribute)Attribute.GetCustomAttribute(retType, typeof(XmlRootAttribute));
            if (attr != null)
            {
                if (!string.IsNullOrEmpty(attr.ElementName))
                    name = attr.ElementName;
                ns = attr.Namespace ?? string.Empty;
            }
            if (!string.IsNullOrEmpty(rootName))
                name = rootName;
            return XName.Get(name, ns);
        }

        private void Split(byte[] data)
        {
            int start = 0;
            // Leading CR, LF and space bytes are skipped so a multipart body is still recognised
            // when it starts with blank lines.
            while (start < data.Length && (data[start] == '\r' || data[start] == '\n' || data[start] == ' '))
                start++;
            // Two dashes open a MIME boundary line. Anything else, including data shorter than two
            // bytes after the skipped whitespace, is taken as plain XML.
            if (data.Length - start < 2 || data[start] != '-' || data[start + 1] != '-')
            {
                messageParts[SoapXmlPart] = data;
                ResultString = Encoding.UTF8.GetString(data);
                return;
            }

            int lineEnd = IndexOf(data, Encoding.ASCII.GetBytes("\r\n"), start);
            // The delimiter searched for between parts is CRLF plus the first line; for example,
            // --uuid:abc becomes "\r\n--uuid:abc". Each part body therefore ends just before the
            // CRLF that precedes the next boundary.
            byte[] boundary = Encoding.ASCII.GetBytes("\r\n" + Encoding.ASCII.GetString(data, start, lineEnd - start));
            int pos = lineEnd + 2;
            bool first = true;
            while (pos < data.Length)
            {
                // Each part is its headers up to the blank line, then its body up to the next
                // delimiter. A missing blank line ends the walk, and a missing delimiter lets the
                // last body run to the end of the data.
                int headerEnd = IndexOf(data, Encoding.ASCII.GetBytes("\r\n\r\n"), pos);
                if (headerEnd < 0)
                    break;
                string headers = Encoding.ASCII.GetString(data, pos, headerEnd - pos);
                int bodyStart = headerEnd + 4;
                int bodyEnd = IndexOf(data, boundary, bodyStart);
                if (bodyEnd < 0)
                    bodyEnd = data.Length;
                byte[] body = new byte[bodyEnd - bodyStart];
                Array.Copy(data, bodyStart, body, 0, body.Length);

                string contentId = HeaderValue(headers, "Content-ID");
                string contentType = HeaderValue(headers, "Content-Type") ?? string.Empty;
                // The first part, or any part typed xop+xml or soap+xml, is a candidate for the
                // XML part. Only the first candidate is kept; later ones are dropped.
                if (first || contentType.Contains("xop+xml") || contentType.Contains("soap+xml"))
                {
                    if (!messageParts.ContainsKey(SoapXmlPart))
                    {
                        messageParts[SoapXmlPart] = body;
                        ResultString = Encoding.UTF8.GetString(body);
                    }
                }
                else
                {
                    // A part without Content-ID gets partN, with N the current number of parts;
                    // for example, part1 right after the XML part. The trim removes the angle
                    // brackets Content-ID values carry.
                    messageParts[(contentId ?? ("part" + messageParts.Count)).Trim('<', '>')] = body;
                }
                first = false;

                // Two dashes right after the delimiter mark the closing boundary and end the loop.
                // Otherwise the CRLF that ends the boundary line is skipped.
                pos = bodyEnd + boundary.Length;
                if (pos + 1 < data.Length && data[pos] == '-' && data[pos + 1] == '-')
                    break;
                pos += 2;
            }
        }

        /// <summary>
        /// Header names match case-insensitively and the value is trimmed. The first matching line
        /// wins, and null means the header is absent.
        /// </summary>
        private static string HeaderValue(string headers, string name)
        {
            foreach (string line in headers.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && line.Substring(0, colon).Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(colon + 1).Trim();
            }
            return null;
        }

        /// <summary>
        /// The first element that starts with startTag and ends with endTag, tags included.
        /// </summary>
        public byte[] GetXOPElement(byte[] message, byte[] startTag, byte[] endTag)
        {
            // Returns an empty array when either tag is missing. The end tag is searched for only
            // after the whole start tag.
            int start = IndexOf(message, startTag, 0);
            if (start < 0)
                return new byte[0];
            int end = IndexOf(message, endTag, start + startTag.Length);
            if (end < 0)
                return new byte[0];
            byte[] element = new byte[end + endTag.Length - start];
            Array.Copy(message, start, element, 0, element.Length);
            return element;
        }

        public int IndexOf(byte[] data, byte[] pattern, int startIndex)
        {
            // An empty pattern is reported as not found rather than as a match at startIndex.
            if (pattern.Length == 0)
                return -1;
            // Tries every position in turn. A negative startIndex counts as 0, and a pattern
            // longer than the data finds nothing.
            for (int i = Math.Max(0, startIndex); i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Replaces the first occurrence of oldValue by newValue.
        /// </summary>
        public byte[] Replace(byte[] data, byte[] oldValue, byte[] newValue)
        {
            // When oldValue is absent, the same array instance is returned; otherwise a new array
            // is built. For example, replacing 3 bytes with 5 in a 10-byte array gives 12 bytes.
            int index = IndexOf(data, oldValue, 0);
            if (index < 0)
                return data;
            byte[] result = new byte[data.Length - oldValue.Length + newValue.Length];
            Array.Copy(data, 0, result, 0, index);
            Array.Copy(newValue, 0, result, index, newValue.Length);
            Array.Copy(data, index + oldValue.Length, result, index + newValue.Length, data.Length - index - oldValue.Length);
            return result;
        }
    }
}
