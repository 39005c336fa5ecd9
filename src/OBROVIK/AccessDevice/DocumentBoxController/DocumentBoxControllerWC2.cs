/*
 * Talks to the older generation's box web service through hand-built SOAP requests. SetServer
 * fixes the endpoint, and every public operation goes through Post. Post writes the operation
 * element with the ns1 prefix and the service namespace, adds userName and userPassword first and
 * then each parameter in the order given, and casts what Invoke returns to the requested type.
 * Most answers are wrapped in value objects, and a few raw answer types are returned as they are.
 * Only getThumbnail touches the file system, writing under the path given to setTempPath, and
 * get_result_code reuses the newer generation's error table.
 */
using System;
using System.IO;
using System.Xml;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DocumentBoxController.ValueObjects;

namespace OBROVIK.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// Client of the older device generation's box web service (the URL DocumentBoxController passes to
    /// SetServer). Each method posts the SOAP operation of its own name, with the user's credentials and its
    /// parameters as elements named as the C# parameters (the callers show no other wire names), and reads
    /// the answer into the FalconWSAPI3 type that the caller expects.
    /// </summary>
    public class DocumentBoxControllerWC2 : SoapClientService
    {
        /// <summary>
        /// Namespace given to every SoapRequest together with the ns1 prefix below.
        /// </summary>
        public const string @namespace = "http://jalrovikmita.co.jp/ns/falcon3/";

        const string prefix = "ns1";

        /// <summary>
        /// Directory prefix for thumbnail files. getThumbnail appends the file name with no
        /// separator, so the prefix must end with one, e.g. "/tmp/" rather than "/tmp".
        /// </summary>
        private string tempPath;

        /// <summary>
        /// The endpoint is not given here; it comes only from SetServer.
        /// </summary>
        public DocumentBoxControllerWC2() : base(null)
        {
        }

        /// <summary>
        /// Stores the endpoint in the base client's Url; no request is sent here.
        /// </summary>
        public void SetServer(string url)
        {
            Url = url;
        }

        public void setTempPath(string tempPath)
        {
            this.tempPath = tempPath;
        }

        /// <summary>
        /// Sends only the credentials and wraps the USER_INFO_LIST answer in UserListValue.
        /// </summary>
        public UserListValue getUserList(string userName, string userPassword)
        {
            return new UserListValue(Post<USER_INFO_LIST>("getUserList", userName, userPassword));
        }

        /// <summary>
        /// boxKind here is the BoxKindWithAll enum, unlike the BoxKind that the other box and
        /// document calls take.
        /// </summary>
        public BoxListValue getBoxList(string userName, string userPassword, BoxKindWithAll boxKind)
        {
            return new BoxListValue(Post<BOX_INFO_LIST>("getBoxList", userName, userPassword, new SoapValue("boxKind", boxKind)));
        }

        public BoxValue getBoxAttribute(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword)
        {
            return new BoxValue(Post<BOX_INFO>("getBoxAttribute", userName, userPassword, new SoapValue("boxKind", boxKind),
                                               new SoapValue("boxNumber", boxNumber), new SoapValue("boxPassword", boxPassword)));
        }

        /// <summary>
        /// Whether the fax send box deletes its documents once sent.
        /// </summary>
        public bool getBoxAttribute(string userName, string userPassword)
        {
            // This overload sends no box kind, number or password. The answer's Item must be an
            // ALL_TYPE_BOX_INFOBoxDetails, or the cast throws InvalidCastException. The result is
            // true only when SendAutoDeleteField is FaxSendBoxDocDeleteFlg.@true.
            BOX_INFO box = Post<BOX_INFO>("getBoxAttribute", userName, userPassword);
            return ((ALL_TYPE_BOX_INFOBoxDetails)box.Item).SendAutoDeleteField == FaxSendBoxDocDeleteFlg.@true;
        }

        public BoxValue createBox(string userName, string userPassword, BoxKind boxKind, string boxName, string boxNameKana, string boxNumber,
                                  string boxOwnerId, BoxSecurity securityOption, string boxPassword, int autoDelete, int diskQuota)
        {
            // Nine values follow the credentials in the order of the method's parameters;
            // autoDelete and diskQuota go as plain ints.
            return new BoxValue(Post<BOX_INFO>("createBox", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("boxName", boxName),
                                               new SoapValue("boxNameKana", boxNameKana), new SoapValue("boxNumber", boxNumber), new SoapValue("boxOwnerId", boxOwnerId),
                                               new SoapValue("securityOption", securityOption), new SoapValue("boxPassword", boxPassword),
                                               new SoapValue("autoDelete", autoDelete), new SoapValue("diskQuota", diskQuota)));
        }

        public BoxValue modifyBox(string userName, string userPassword, BoxKind boxKind, string oldBoxNumber, string oldBoxPassword, string boxName,
                                  string boxNameKana, string boxNumber, string boxOwnerId, BoxSecurity securityOption, string boxPassword,
                                  ChangePasswordFlg changePassword, int autoDelete, int diskQuota)
        {
            // oldBoxNumber and oldBoxPassword are sent alongside the new boxNumber and
            // boxPassword, and changePassword is sent as its own element. No value is checked or
            // combined here.
            return new BoxValue(Post<BOX_INFO>("modifyBox", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("oldBoxNumber", oldBoxNumber),
                                               new SoapValue("oldBoxPassword", oldBoxPassword), new SoapValue("boxName", boxName), new SoapValue("boxNameKana", boxNameKana),
                                               new SoapValue("boxNumber", boxNumber), new SoapValue("boxOwnerId", boxOwnerId), new SoapValue("securityOption", securityOption),
                                               new SoapValue("boxPassword", boxPassword), new SoapValue("changePassword", changePassword),
                                               new SoapValue("autoDelete", autoDelete), new SoapValue("diskQuota", diskQuota)));
        }

        public BOX_INFO getBoxMinNo(string userName, string userPassword, BoxKind boxKind)
        {
            // Returns the raw BOX_INFO, not a BoxValue.
            return Post<BOX_INFO>("getBoxMinNo", userName, userPassword, new SoapValue("boxKind", boxKind));
        }

        public BOX_REMOVED_LIST removeBox(string userName, string userPassword, removeBoxList removeBoxList)
        {
            // The whole removeBoxList object goes as one parameter value, and the answer is
            // returned unwrapped.
            return Post<BOX_REMOVED_LIST>("removeBox", userName, userPassword, new SoapValue("removeBoxList", removeBoxList));
        }

        public BoxValue modifyFaxSendBox(string userName, string userPassword, BoxKind boxKind, FaxSendBoxDocDeleteFlg sendAutoDelete)
        {
            // Sends only the kind and the new auto-delete flag, with no box number or password.
            return new BoxValue(Post<BOX_INFO>("modifyFaxSendBox", userName, userPassword, new SoapValue("boxKind", boxKind),
                                               new SoapValue("sendAutoDelete", sendAutoDelete)));
        }

        public DocumentListValue getDocList(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword)
        {
            return new DocumentListValue(Post<DOC_INFO_LIST>("getDocList", userName, userPassword, new SoapValue("boxKind", boxKind),
                                                             new SoapValue("boxNumber", boxNumber), new SoapValue("boxPassword", boxPassword)));
        }

        public DocumentValue getDocAttribute(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword, string documentName)
        {
            return new DocumentValue(Post<DOC_INFO>("getDocAttribute", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("boxNumber", boxNumber),
                                                    new SoapValue("boxPassword", boxPassword), new SoapValue("documentName", documentName)));
        }

        public DocumentValue modifyDocAttribute(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword,
                                                string oldDocumentName, string documentName)
        {
            return new DocumentValue(Post<DOC_INFO>("modifyDocAttribute", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("boxNumber", boxNumber),
                                                    new SoapValue("boxPassword", boxPassword), new SoapValue("oldDocumentName", oldDocumentName),
                                                    new SoapValue("documentName", documentName)));
        }

        public DOWNLOAD_STATUS download(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword,
                                        DocumentFormat documentFormat, string documentName, int pageNo)
        {
            // download and preview differ only in that preview sends no documentFormat; both
            // return the raw DOWNLOAD_STATUS.
            return Post<DOWNLOAD_STATUS>("download", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("boxNumber", boxNumber),
                                         new SoapValue("boxPassword", boxPassword), new SoapValue("documentFormat", documentFormat),
                                         new SoapValue("documentName", documentName), new SoapValue("pageNo", pageNo));
        }

        public DOWNLOAD_STATUS preview(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword, string documentName, int pageNo)
        {
            return Post<DOWNLOAD_STATUS>("preview", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("boxNumber", boxNumber),
                                         new SoapValue("boxPassword", boxPassword), new SoapValue("documentName", documentName), new SoapValue("pageNo", pageNo));
        }

        public DOWNLOAD_STATUS getDownloadStatus(string userName, string userPassword, int jobId)
        {
            // Names the job only by jobId, with no box or document.
            return Post<DOWNLOAD_STATUS>("getDownloadStatus", userName, userPassword, new SoapValue("jobId", jobId));
        }

        public void finishDownload(string userName, string userPassword, int jobId, JobResult jobResult)
        {
            // The answer is read as an XmlElement and dropped, so a failure shows only as an
            // exception.
            Post<XmlElement>("finishDownload", userName, userPassword, new SoapValue("jobId", jobId), new SoapValue("jobResult", jobResult));
        }

        public DOC_REMOVE removeDoc(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword, RemoveDocList removeDocList)
        {
            // The RemoveDocList object goes as a single value after the box identity.
            return Post<DOC_REMOVE>("removeDoc", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("boxNumber", boxNumber),
                                    new SoapValue("boxPassword", boxPassword), new SoapValue("removeDocList", removeDocList));
        }

        public DOC_REMOVE removeDocAll(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword)
        {
            // Sends only the box identity, with no document list.
            return Post<DOC_REMOVE>("removeDocAll", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("boxNumber", boxNumber),
                                    new SoapValue("boxPassword", boxPassword));
        }

        public void copyDoc(string userName, string userPassword, BoxKind srcBoxKind, string srcBoxNumber, string srcBoxPassword, string dstBoxNumber,
                            string dstBoxPassword, bool overWriteFlg, string srcDocumentName, string dstDocumentName)
        {
            // copyDoc and moveDoc send the same eight values and differ only in the operation
            // name. Only the source has a box kind; the destination is given by number and
            // password alone.
            Post<XmlElement>("copyDoc", userName, userPassword, new SoapValue("srcBoxKind", srcBoxKind), new SoapValue("srcBoxNumber", srcBoxNumber),
                             new SoapValue("srcBoxPassword", srcBoxPassword), new SoapValue("dstBoxNumber", dstBoxNumber), new SoapValue("dstBoxPassword", dstBoxPassword),
                             new SoapValue("overWriteFlg", overWriteFlg), new SoapValue("srcDocumentName", srcDocumentName), new SoapValue("dstDocumentName", dstDocumentName));
        }

        public void moveDoc(string userName, string userPassword, BoxKind srcBoxKind, string srcBoxNumber, string srcBoxPassword, string dstBoxNumber,
                            string dstBoxPassword, bool overWriteFlg, string srcDocumentName, string dstDocumentName)
        {
            Post<XmlElement>("moveDoc", userName, userPassword, new SoapValue("srcBoxKind", srcBoxKind), new SoapValue("srcBoxNumber", srcBoxNumber),
                             new SoapValue("srcBoxPassword", srcBoxPassword), new SoapValue("dstBoxNumber", dstBoxNumber), new SoapValue("dstBoxPassword", dstBoxPassword),
                             new SoapValue("overWriteFlg", overWriteFlg), new SoapValue("srcDocumentName", srcDocumentName), new SoapValue("dstDocumentName", dstDocumentName));
        }

        /// <summary>
        /// The answer holds the thumbnail image as base64; it is written to the temp path.
        /// </summary>
        public ThumbnailValue getThumbnail(string userName, string userPassword, BoxKind boxKind, string boxNumber, string boxPassword, string documentName)
        {
            XmlElement thumbnail = Post<XmlElement>("getThumbnail", userName, userPassword, new SoapValue("boxKind", boxKind), new SoapValue("boxNumber", boxNumber),
                                                    new SoapValue("boxPassword", boxPassword), new SoapValue("documentName", documentName));
            // Each character that is invalid in a file name splits the document name, the pieces
            // are joined with "_", and "_.png" is appended, so "a/b" gives tempPath + "a_b_.png".
            // Names that differ only in such characters map to the same file, and WriteAllBytes
            // overwrites it.
            string thumbnailPath = tempPath + string.Join("_", documentName.Split(Path.GetInvalidFileNameChars())) + "_.png";
            // InnerText must be valid base64, or Convert throws FormatException before any file is
            // written.
            File.WriteAllBytes(thumbnailPath, Convert.FromBase64String(thumbnail.InnerText));
            return new ThumbnailValue(documentName, thumbnailPath);
        }

        /// <summary>
        /// Maps the device's error numbers (those removeBox's current-generation branch reports) to result codes.
        /// </summary>
        public RESULT_CODE_TYPE get_result_code(int errorCode)
        {
            // Uses the same table as DocumentBoxControllerWC3, so both generations give the same
            // result code for the same number.
            return DocumentBoxControllerWC3.ResultCodeOf(errorCode);
        }

        private T Post<T>(string operation, string userName, string userPassword, params SoapValue[] parameters)
        {
            // Element order is fixed: the two credentials first, then the parameters in the order
            // passed.
            SoapRequest request = new SoapRequest(prefix, operation, @namespace);
            request.addParam(prefix, null, "userName", userName);
            request.addParam(prefix, null, "userPassword", userPassword);
            foreach (SoapValue parameter in parameters)
            {
                request.addParam(prefix, null, parameter.Name, parameter.Value);
            }
            // The cast throws InvalidCastException when Invoke returns a different type.
            return (T)Invoke(request, typeof(T));
        }
    }
}
