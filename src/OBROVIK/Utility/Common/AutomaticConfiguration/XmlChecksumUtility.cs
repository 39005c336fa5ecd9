/*
 * Appends a hex hash of an XML document's saved text as a trailing comment, and later checks a
 * stream for such a comment. Both writers save the document, split the saved text into lines and
 * hash them. They then add the hash as the last top-level comment and save again into a new
 * stream. Validation reloads the stream, requires a final comment node, rehashes every line except
 * the last and compares the result with the comment text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace OBROVIK.Utility.Common.AutomaticConfiguration
{
    public static class XmlChecksumUtility
    {
        public static MemoryStream ToStreamIncludingChecksum(this XDocument document)
        {
            var documentContent = ReadContentLines(document);
            // This changes the caller's document: the checksum comment stays attached after the
            // call.
            document.Add(new XComment(ComputeChecksum(documentContent, SHA256.Create())));

            var memoryStream = new MemoryStream();
            document.Save(memoryStream);
            // The stream is rewound so the caller reads it from the start; the caller owns and
            // disposes it.
            memoryStream.Position = 0;
            return memoryStream;
        }

        public static MemoryStream ToStreamIncludingChecksum(this XmlDocument document)
        {
            var documentContent = ReadContentLines(document);
            var checksum = document.CreateComment(ComputeChecksum(documentContent, SHA256.Create()));
            document.AppendChild(checksum);

            var memoryStream = new MemoryStream();
            document.Save(memoryStream);
            memoryStream.Position = 0;
            return memoryStream;
        }

        public static bool ValidateChecksumSha1(MemoryStream package)
        {
            return Validate(package, SHA1.Create());
        }

        public static bool ValidateChecksumSha256(MemoryStream package)
        {
            return Validate(package, SHA256.Create());
        }

        static bool Validate(MemoryStream package, HashAlgorithm hashAlgorithm)
        {
            package.Position = 0;
            var document = XDocument.Load(package);
            // A valid document needs at least a root plus the checksum comment; the XML
            // declaration is not counted as a node.
            if (document.Nodes().Count() < 2)
            {
                return false;
            }

            var lastNode = document.LastNode;
            if (lastNode.NodeType != XmlNodeType.Comment)
            {
                return false;
            }

            var allLines = ReadContentLines(package);
            // The last line is dropped because the checksum comment is expected on its own final
            // line, which was not part of the hashed text.
            var newChecksum = ComputeChecksum(allLines.Take(allLines.Count - 1).ToList(), hashAlgorithm);

            // This is an ordinal, case-sensitive comparison against the uppercase hex produced by
            // ComputeChecksum.
            return newChecksum.Equals((lastNode as XComment).Value);
        }

        static List<string> ReadContentLines(XDocument document)
        {
            using var memoryStream = new MemoryStream();
            document.Save(memoryStream);
            memoryStream.Position = 0;
            return ReadContentLines(memoryStream);
        }

        static List<string> ReadContentLines(XmlDocument document)
        {
            using var memoryStream = new MemoryStream();
            document.Save(memoryStream);
            memoryStream.Position = 0;
            return ReadContentLines(memoryStream);
        }

        static List<string> ReadContentLines(MemoryStream package)
        {
            package.Position = 0;

            // Copying lets the StreamReader dispose its own stream without closing the caller's,
            // and the caller's position is reset to 0.
            var memorystrem = new MemoryStream();
            package.CopyTo(memorystrem);
            package.Position = 0;
            memorystrem.Position = 0;

            var lines = new List<string>();
            using (var reader = new StreamReader(memorystrem))
            {
                string line = null;

                // ReadLine splits on CR, LF or CRLF, so any line ending gives the same hash once
                // the lines are rejoined.
                while ((line = reader.ReadLine()) != null)
                {
                    lines.Add(line);
                }
            }

            return lines;
        }

        static string ComputeChecksum(List<string> lines, HashAlgorithm hashAlgorithm)
        {
            var allBytes = new List<byte>();
            for (int i = 0; i < lines.Count; i++)
            {
                allBytes.AddRange(Encoding.UTF8.GetBytes(lines[i]));
                // Lines are joined with CR LF and no trailing break, so ["a","b"] hashes the bytes
                // of "a", then 13, 10, then "b".
                if (i != lines.Count - 1)
                {
                    allBytes.Add(13); //~r
                    allBytes.Add(10); //~n
                }
            }

            // BitConverter gives "0A-FF"-style text, and removing the dashes yields "0AFF".
            return BitConverter.ToString(hashAlgorithm.ComputeHash(allBytes.ToArray())).Replace("-", string.Empty);
        }
    }
}
