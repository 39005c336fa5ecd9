/*
 * Keeps a list of thumbnails and enforces unique document names on insertion.
 */
using System;
using System.Collections.Generic;

using OBROVIK.AccessDevice.DocumentBoxController;

namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    public class ThumbnailListValue
    {
        private List<ThumbnailValue> thumbnails;
        public List<ThumbnailValue> Thumbnails
        {
            get { return this.thumbnails; }
        }

        public ThumbnailListValue()
        {
            this.thumbnails = new List<ThumbnailValue>();
        }

        /// <summary>
        /// Stores the given list itself, so changes made through either reference show in both;
        /// duplicates already in it are not checked.
        /// </summary>
        public ThumbnailListValue(List<ThumbnailValue> thumbnails)
        {
            this.thumbnails = thumbnails;
        }

        /// <summary>
        /// Throws ArgumentException when a thumbnail with the same document name is present; the
        /// thumbnail path is not compared.
        /// </summary>
        public void AddThumbnail(ThumbnailValue thumbnail)
        {
            if (!IsThumbnailExists(thumbnail))
            {
                this.thumbnails.Add(thumbnail);
            }
            else
            {
                throw new ArgumentException("Cannot add thumbnail because it exists in the list.");
            }
        }

        /// <summary>
        /// Linear scan comparing document names with case-sensitive string equality.
        /// </summary>
        public bool IsThumbnailExists(ThumbnailValue thumbnail)
        {
            bool exists = false;

            foreach (ThumbnailValue v in thumbnails)
            {
                if (v.DocumentName.Equals(thumbnail.DocumentName))
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }
    }
}
