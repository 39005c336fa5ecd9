/*
 * Holds the box kind, box number, document name and file path that describe one downloaded
 * document.
 */
using System;

using OBROVIK.AccessDevice.DocumentBoxController;

namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    public class DownloadFileValue
    {
        private BoxKind boxType;
        public BoxKind BoxType
        {
            get { return boxType; }
            set { boxType = value; }
        }

        private string boxNumber;
        public string BoxNumber
        {
            get { return boxNumber; }
            set { boxNumber = value; }
        }

        private string documentName;
        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }

        private string filePath;

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public DownloadFileValue() { }

        public DownloadFileValue(BoxKind boxType, string boxNumber, string documentName, string filePath)
        {
            BoxType = boxType;
            BoxNumber = boxNumber;
            this.documentName = documentName;
            this.filePath = filePath;
        }

        /// <summary>
        /// Returns a new instance holding the same four values.
        /// </summary>
        public object Clone()
        {
            return new DownloadFileValue(BoxType, BoxNumber, documentName, filePath);
        }

        /// <summary>
        /// Two values are equal when their runtime types match and their document names and file
        /// paths are equal. Box kind and box number are ignored, so entries for the same file in
        /// different boxes compare equal.
        /// </summary>
        public override bool Equals(Object o)
        {
            if (o.GetType().Equals(this.GetType()))
            {
                DownloadFileValue obj = (DownloadFileValue)o;
                return (obj.documentName.Equals(this.documentName)
                        && obj.filePath.Equals(this.filePath));
            }
            return false;
        }

        /// <summary>
        /// Combines the same two fields that Equals uses, treating null as 0, so equal values hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (documentName == null ? 0 : documentName.GetHashCode())
                   ^ (filePath == null ? 0 : filePath.GetHashCode());
        }
    }
}
