/*
 * A StringWriter that reports the encoding it is given, or UTF-8 by default, instead of UTF-16;
 * the text itself still builds up in memory unchanged.
 */
using System.Text;
using System.IO;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    internal class StringWriterWithEncoding : StringWriter
    {
        private readonly Encoding m_encoding = Encoding.UTF8;

        public StringWriterWithEncoding(Encoding encoding)
        {
            m_encoding = encoding;
        }
        public StringWriterWithEncoding() { }

        public override Encoding Encoding
        {
            get { return m_encoding;  }
        }
    }
}
