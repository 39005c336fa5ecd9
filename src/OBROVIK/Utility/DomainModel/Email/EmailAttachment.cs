/*
 * Holds one attachment's bytes, file name and MIME string, and splits the MIME string at its slash
 * into MediaType and MimeType, with all properties set only by the constructor.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Email
{
    public sealed class EmailAttachment
    {
        public EmailAttachment(byte[] content, string name, string mime)
        {
            Content = content;
            Name = name;
            Mime = mime;

            var splitMime = mime.Split('/');
            // Exactly one slash is needed: "image/png" gives "image" and "png", while "text" or
            // "a/b/c" throws, and a null mime fails at Split.
            if (splitMime.Length != 2)
            {
                throw new ArgumentException("mime");
            }

            MediaType = splitMime[0];
            MimeType = splitMime[1];
        }

        public byte[] Content { get; private set; }
        public string Name { get; private set; }
        public string Mime { get; private set; }
        public string MediaType { get; private set; }
        public string MimeType { get; private set; }
    }
}
