/*
 * Serializes one IPP attribute as a value-tag byte followed by the name and the value, each
 * preceded by a two-byte big-endian length. IppMessage calls WriteBytes for each added tag, in the
 * order the tags were added.
 */
using System.IO;
using System.Text;

namespace OBROVIK.AccessDevice.HyPASController.SendData
{
    public class IppTagMsg
    {
        private IppTag tag;
        private string name = string.Empty;
        private string value = string.Empty;

        public IppTagMsg(IppTag tag, string name, string value)
        {
            this.tag = tag;
            this.name = name;
            this.value = value;
        }

        public void WriteBytes(Stream ms)
        {
            ms.WriteByte((byte)tag);
            byte[] b = Encoding.UTF8.GetBytes(name);
            ms.WriteByte(0);
            // The high length byte is always 0, so names and values are expected to be at most 255
            // UTF-8 bytes each.
            ms.WriteByte((byte)b.Length);
            ms.Write(b, 0, b.Length);
            b = Encoding.UTF8.GetBytes(value);
            ms.WriteByte(0);
            ms.WriteByte((byte)b.Length);
            ms.Write(b, 0, b.Length);
        }
    }
}
