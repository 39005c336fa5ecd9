/*
 * Holds the value objects for documents in a box and for files to download. DocumentListValue
 * converts several device response shapes into DocumentValue objects and admits each one through
 * AddDocument, which refuses a second document with the same name. Its list-taking constructor
 * wraps the caller's list as is. DocumentValue stores a flat set of document attributes, leaving
 * fields a response shape lacks at their defaults, and its Clone and Equals work on the same seven
 * fields. DownloadFileListValue is a plain list wrapper with no uniqueness rule.
 */
using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;

namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    public class DocumentListValue
    {
        private List<DocumentValue> documents;

        public List<DocumentValue> Documents
        {
            get { return documents; }
        }

        public DocumentListValue()
        {
            documents = new List<DocumentValue>();
        }

        /// <summary>
        /// The caller's list becomes the stored list itself, so later changes through either
        /// reference are seen by both. Its entries are not checked for duplicate names.
        /// </summary>
        public DocumentListValue(List<DocumentValue> documents)
        {
            this.documents = documents;
        }

        public DocumentListValue(DOC_INFO_LIST documents)
        {
            this.documents = new List<DocumentValue>();
            // DocumentCount drives the loop and the box kind picks which array is indexed, so that
            // array must hold at least DocumentCount entries. For any other box kind, nothing is
            // added.
            for (int i = 0; i < documents.DocumentCount; i++)
            {
                if (documents.BoxBaseInfo.BoxKind == BoxKind.user_box)
                {
                    DocumentValue document = new DocumentValue(documents.UserDocInfo[i]);
                    AddDocument(document);
                }
                else if (documents.BoxBaseInfo.BoxKind == BoxKind.fax_box || documents.BoxBaseInfo.BoxKind == BoxKind.fax_polling_box)
                {
                    DocumentValue document = new DocumentValue(documents.FaxDocInfo[i]);
                    AddDocument(document);
                }
            }
        }

        public DocumentListValue(get_document_informationResponse documents)
        {
            this.documents = new List<DocumentValue>();
            // A null document_information array leaves the list empty instead of throwing.
            if (documents.document_information == null) return;
            for (int i = 0; i < documents.document_information.Length; i++)
            {
                DocumentValue document = new DocumentValue(documents.document_information[i]);
                AddDocument(document);
            }
        }

        public DocumentListValue(get_pollingbox_document_informationResponse documents)
        {
            this.documents = new List<DocumentValue>();
            if (documents.document_information == null) return;
            for (int i = 0; i < documents.document_information.Length; i++)
            {
                DocumentValue document = new DocumentValue(documents.document_information[i]);
                AddDocument(document);
            }
        }

        /// <summary>
        /// A duplicate name throws ArgumentException and leaves the list unchanged. A response with
        /// two documents of the same name therefore aborts the constructor building from it.
        /// </summary>
        public void AddDocument(DocumentValue document)
        {
            if (!IsDocumentExists(document))
            {
                documents.Add(document);
            }
            else
            {
                throw new ArgumentException("Cannot add document because it exists in the list.");
            }
        }

        public bool IsDocumentExists(DocumentValue document)
        {
            bool exist = false;
            foreach (DocumentValue newdocument in documents)
            {
                // Names are compared with string.Equals, which is ordinal and case-sensitive, so
                // "Scan1" and "scan1" count as different documents. An empty list always reports
                // false.
                if (newdocument.DocumentName.Equals(document.DocumentName))
                {
                    exist = true;
                    break;
                }
            }
            return exist;
        }
    }

    /// <summary>
    /// Attributes of one document. PrintOnly and OrginalDataType are filled only by the
    /// BOX_DOCUMENT_ENTRY constructor.
    /// </summary>
    public class DocumentValue
    {
        private string _documentName;
        private string _documentCreated;
        private int _documentPage;
        private string _documentPageSize;
        private Color_Type _documentColor;
        private Resolution _documentResolution;
        private uint _documentSize;
        private string _printingOnly;
        private string _orginalDataType;

        public DocumentValue()
        {
            
        }

        public DocumentValue(string documentName, string documentCreated, int documentPage,
            string documentPageSize, Color_Type documentColor,
            Resolution documentResolution, uint documentSize)
        {
            _documentName = documentName;
            _documentCreated = documentCreated;
            _documentPage = documentPage;
            _documentPageSize = documentPageSize;
            _documentColor = documentColor;
            _documentResolution = documentResolution;
            _documentSize = documentSize;
        }

        public DocumentValue(DOCUMENT_INFO_LISTUserDocInfo document)
        {
            _documentName = document.DocumentName;
            _documentCreated = document.SaveDate;
            _documentPage = document.PageCount;
            _documentPageSize = document.DocumentSize;
            _documentColor = document.Color;
            _documentResolution = document.Resolution;
            _documentSize = document.DataSize;
        }

        /// <summary>
        /// Fax entries supply no page size or color here, so DocumentPageSize stays null and
        /// DocumentColor keeps its default.
        /// </summary>
        public DocumentValue(DOCUMENT_INFO_LISTFaxDocInfo document)
        {
            _documentName = document.DocumentName;
            _documentCreated = document.SaveDate;
            _documentPage = document.PageCount;
            _documentResolution = document.Resolution;
            _documentSize = document.DataSize;
        }

        public DocumentValue(DOC_INFO document)
        {
            // Same split as the list constructor: user boxes read UserDocInfo, and fax and polling
            // boxes read FaxDocInfo without page size or color. Any other kind leaves every field
            // at its default.
            if (document.BoxBaseInfo.BoxKind == BoxKind.user_box)
            {
                _documentName = document.UserDocInfo.DocumentName;
                _documentCreated = document.UserDocInfo.SaveDate;
                _documentPage = document.UserDocInfo.PageCount;
                _documentPageSize = document.UserDocInfo.DocumentSize;
                _documentColor = document.UserDocInfo.Color;
                _documentResolution = document.UserDocInfo.Resolution;
                _documentSize = document.UserDocInfo.DataSize;
            }
            else if (document.BoxBaseInfo.BoxKind == BoxKind.fax_box || document.BoxBaseInfo.BoxKind == BoxKind.fax_polling_box)
            {
                _documentName = document.FaxDocInfo.DocumentName;
                _documentCreated = document.FaxDocInfo.SaveDate;
                _documentPage = document.FaxDocInfo.PageCount;
                _documentResolution = document.FaxDocInfo.Resolution;
                _documentSize = document.FaxDocInfo.DataSize;
            }
        }

        public DocumentValue(BOX_DOCUMENT_ENTRY document)
        {
            _documentName = document.common.name;
            // Building a DateTime first makes an impossible date or time in register_date throw
            // ArgumentOutOfRangeException instead of being stored.
            DateTime date = new DateTime(document.common.register_date.year,
                                    document.common.register_date.month, document.common.register_date.day,
                                    document.common.register_date.hour, document.common.register_date.minute,
                                    document.common.register_date.second);
            // Components are joined by slashes with no zero padding, so hour 9, minute 5 and
            // second 0 end the text as "/9/5/0".
            _documentCreated = string.Format("{0}/{1}/{2}/{3}/{4}/{5}", date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
            _documentPage = document.common.page_count;
            _documentPageSize = document.common.paper_size;
            // Both values are kept as their ToString text, so readers compare strings rather than
            // the original typed values.
            _printingOnly = document.printing_only.ToString();
            _orginalDataType = document.original_data_type.ToString();
            // Form and resolution are mapped member by member, and a value with no matching case
            // leaves the field at its default.
            switch (document.form)
            {
                case BOX_DOCUMENT_FORM_TYPE.color:
                    _documentColor = Color_Type.color;
                    break;
                case BOX_DOCUMENT_FORM_TYPE.grayscale:
                    _documentColor = Color_Type.grayscale;
                    break;
                case BOX_DOCUMENT_FORM_TYPE.monochrome:
                    _documentColor = Color_Type.monochrome;
                    break;
                case BOX_DOCUMENT_FORM_TYPE.mixed:
                    _documentColor = Color_Type.mixed;
                    break;
            }
            switch (document.common.resolution)
            {
                case BOX_RESOLUTION_TYPE.Item200x100:
                    _documentResolution = Resolution.Item200x100;
                    break;
                case BOX_RESOLUTION_TYPE.Item200x200:
                    _documentResolution = Resolution.Item200x200;
                    break;
                case BOX_RESOLUTION_TYPE.Item200x400:
                    _documentResolution = Resolution.Item200x400;
                    break;
                case BOX_RESOLUTION_TYPE.Item300x300:
                    _documentResolution = Resolution.Item300x300;
                    break;
                case BOX_RESOLUTION_TYPE.Item400x400:
                    _documentResolution = Resolution.Item400x400;
                    break;
                case BOX_RESOLUTION_TYPE.Item600x600:
                    _documentResolution = Resolution.Item600x600;
                    break;
                case BOX_RESOLUTION_TYPE.Item1200x1200:
                    _documentResolution = Resolution.Item1200x1200;
                    break;
                case BOX_RESOLUTION_TYPE.mixed:
                    _documentResolution = Resolution.mixed;
                    break;
            }
            _documentSize = (uint) document.data_size;
        }

        public string DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }

        public string DocumentCreated
        {
            get { return _documentCreated; }
            set { _documentCreated = value; }
        }

        public int DocumentPage
        {
            get { return _documentPage; }
            set { _documentPage = value; }
        }

        public string DocumentPageSize
        {
            get { return _documentPageSize; }
            set { _documentPageSize = value; }
        }

        public Color_Type DocumentColor
        {
            get { return _documentColor; }
            set { _documentColor = value; }
        }

        public Resolution DocumentResolution
        {
            get { return _documentResolution; }
            set { _documentResolution = value; }
        }

        public uint DocumentSize
        {
            get { return _documentSize; }
            set { _documentSize = value; }
        }

        public string PrintOnly
        {
            get { return _printingOnly; }
            set { _printingOnly = value; }
        }

        public string OrginalDataType
        {
            get { return _orginalDataType; }
            set { _orginalDataType = value; }
        }

        /// <summary>
        /// Copies the same seven fields that Equals compares, so a clone compares equal to its
        /// source. PrintOnly and OrginalDataType are not carried over.
        /// </summary>
        public Object Clone()
        {
            return new DocumentValue(_documentName, _documentCreated, _documentPage, _documentPageSize,
                                     _documentColor, _documentResolution, _documentSize);
        }

        /// <summary>
        /// Requires exactly the same runtime type, so a subclass instance never matches, then
        /// compares the seven stored fields in turn. Page size uses ==, so two null page sizes
        /// still match.
        /// </summary>
        public bool Equals(object o)
        {
            if (o.GetType().Equals(this.GetType()))
            {
                DocumentValue temp = (DocumentValue)o;
                if (temp._documentName.Equals(this._documentName))
                    if (temp._documentCreated.Equals(this._documentCreated))
                        if (temp._documentPage.Equals(this._documentPage))
                            if (temp._documentPageSize == this._documentPageSize)
                                if (temp._documentColor.Equals(this._documentColor))
                                    if (temp._documentResolution.Equals(this._documentResolution))
                                        if (temp._documentSize.Equals(this._documentSize))
                                            return true;
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Wrapper around DownloadFileValue items. AddDownload appends with no duplicate check, and the
    /// list-taking constructor keeps the caller's list itself.
    /// </summary>
    public class DownloadFileListValue
    {
        private List<DownloadFileValue> downloads;

        public List<DownloadFileValue> Downloads
        {
            get { return downloads; }
        }

        public DownloadFileListValue()
        {
            downloads = new List<DownloadFileValue>();
        }

        public DownloadFileListValue(List<DownloadFileValue> downloads)
        {
            this.downloads = downloads;
        }

        public void AddDownload(DownloadFileValue download)
        {
            downloads.Add(download);
        }

    }
}
