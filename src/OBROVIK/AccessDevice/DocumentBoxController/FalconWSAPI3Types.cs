// Data types of the older device generation's box web service (DocumentBoxControllerWC2), beside
// those in FalconWSAPI3.cs and in its style, with only the members DocumentBoxController and the
// value objects read or set. Their callers show no wire names: each element is named as its C#
// member, and each nested type as its container's type name followed by the member name.
namespace OBROVIK.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// Declared as an anonymous XML type, so the serializer gives it no schema type name of its own
    /// and writes it as the content of the element holding it, such as BoxBaseInfo inside BOX_INFO,
    /// REMOVE_INFO, DOC_REMOVE, DOC_INFO_LIST and DOC_INFO.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class BoxBaseInfo
    {
        /// <summary>
        /// Unqualified form writes the element name with no namespace, and every element in these
        /// types uses this form.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxKind BoxKind { get; set; }

        /// <summary>
        /// A null BoxNumber is left out of the written XML rather than written as an empty element,
        /// since the element is not marked nullable.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BoxNumber { get; set; }
    }


    /// <summary>
    /// XmlRoot with an empty namespace lets a whole document whose root element is BOX_INFO, in no
    /// namespace, be read into this type or written from it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class BOX_INFO
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <summary>
        /// Item is typed as object but mapped to one element only: a BoxDetails element is read
        /// into an ALL_TYPE_BOX_INFOBoxDetails, and when writing, Item must be null or that type,
        /// because no other element is declared for it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BoxDetails", typeof(ALL_TYPE_BOX_INFOBoxDetails), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item { get; set; }
    }


    /// <summary>
    /// Carries the same box kind and number as BoxBaseInfo plus BoxPassword, the form in which
    /// removeBoxList names each box.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class BoxInfo
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxKind BoxKind { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BoxNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BoxPassword { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class removeBoxList
    {
        /// <summary>
        /// XmlElement on an array flattens it: each entry becomes its own BoxInfo element directly
        /// inside removeBoxList with no wrapping element, so two boxes give two sibling BoxInfo
        /// elements and a null array gives none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BoxInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxInfo[] BoxInfo { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class REMOVE_INFO
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <summary>
        /// RemoveResult stays raw text, and nothing in these types parses or checks it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RemoveResult { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class BOX_REMOVED_LIST
    {
        /// <summary>
        /// Each removed box arrives as a repeated RemoveInfo element, and the array is sized by how
        /// many such elements appear, since this list has no count element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RemoveInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public REMOVE_INFO[] RemoveInfo { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAM_DOC_REMOVE_LISTDocumentInfo
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DocumentName { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RemoveDocList
    {
        /// <summary>
        /// Documents to remove are named only by DocumentName, with one repeated DocumentInfo
        /// element for each.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocumentInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PARAM_DOC_REMOVE_LISTDocumentInfo[] DocumentInfo { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DELETE_DOCUMENT_INFO
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DocumentName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RemoveResult { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class DOC_REMOVE
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <summary>
        /// Uses the same RemoveInfo element name as BOX_REMOVED_LIST but with DELETE_DOCUMENT_INFO
        /// entries, so which type a RemoveInfo element becomes depends on the root being read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RemoveInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DELETE_DOCUMENT_INFO[] RemoveInfo { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DOWNLOAD_STATUSJobInfo
    {
        /// <summary>
        /// As a non-nullable int, JobID is always written, and a reply without this element reads
        /// as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int JobID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JobStatus JobStatus { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PATH { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class DOWNLOAD_STATUS
    {
        /// <summary>
        /// A single JobInfo rather than an array, so one status covers one job.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DOWNLOAD_STATUSJobInfo JobInfo { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DOCUMENT_INFO_LISTUserDocInfo
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DocumentName { get; set; }

        /// <summary>
        /// SaveDate is kept as text with no date parsing, so the device's format passes through
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SaveDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int PageCount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DocumentSize { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Color_Type Color { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Resolution Resolution { get; set; }

        /// <summary>
        /// DataSize is unsigned, so text that is negative or above 4294967295 makes deserialization
        /// fail instead of wrapping.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint DataSize { get; set; }
    }


    /// <summary>
    /// Fax entries carry the same name, date, page count, resolution and data size as user entries,
    /// but no DocumentSize or Color.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DOCUMENT_INFO_LISTFaxDocInfo
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DocumentName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SaveDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int PageCount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Resolution Resolution { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint DataSize { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class DOC_INFO_LIST
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <summary>
        /// DocumentCount is its own element and is not derived from the arrays below, and these
        /// types do not tie it to their lengths.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int DocumentCount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("UserDocInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DOCUMENT_INFO_LISTUserDocInfo[] UserDocInfo { get; set; }

        /// <summary>
        /// User and fax documents come as separately named repeated elements, each filling only its
        /// own array, so one list can carry either kind or both.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FaxDocInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DOCUMENT_INFO_LISTFaxDocInfo[] FaxDocInfo { get; set; }
    }


    /// <summary>
    /// Unlike DOC_INFO_LIST, this root holds a single UserDocInfo and a single FaxDocInfo element
    /// for one document, and no count.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class DOC_INFO
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DOCUMENT_INFO_LISTUserDocInfo UserDocInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DOCUMENT_INFO_LISTFaxDocInfo FaxDocInfo { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class USER_INFO
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserLoginName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserNameKana { get; set; }
    }


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class USER_INFO_LIST
    {
        /// <summary>
        /// UserCount is read from its own element, separate from how many UserInfo elements follow.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int UserCount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("UserInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public USER_INFO[] UserInfo { get; set; }
    }
}
