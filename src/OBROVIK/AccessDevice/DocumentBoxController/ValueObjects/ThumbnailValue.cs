/*
 * Pairs a document name with the path of its thumbnail image.
 */
using System;

using OBROVIK.AccessDevice.DocumentBoxController;

namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    public class ThumbnailValue
    {
        private string documentName;
        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }

        private string thumbnailPath;

        public string ThumbnailPath
        {
            get { return thumbnailPath; }
            set { thumbnailPath = value; }
        }

        public ThumbnailValue() { }

        public ThumbnailValue(string documentName, string thumbnailPath)
        {
            this.documentName = documentName;
            this.thumbnailPath = thumbnailPath;
        }

        /// <summary>
        /// Returns a new ThumbnailValue with the same name and path.
        /// </summary>
        public object Clone()
        {
            return new ThumbnailValue(documentName, thumbnailPath);
        }

        /// <summary>
        /// Compares both name and path when the runtime type matches. It is declared without
        /// override, so collections and object.Equals calls still use reference equality.
        /// </summary>
        public bool Equals(Object o)
        {
            if (o.GetType().Equals(this.GetType()))
            {
                ThumbnailValue obj = (ThumbnailValue)o;
                return (obj.documentName.Equals(this.documentName)
                        && obj.thumbnailPath.Equals(this.thumbnailPath));
            }
            return false;
        }
    }
}
