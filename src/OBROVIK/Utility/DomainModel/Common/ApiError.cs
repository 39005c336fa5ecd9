/*
 * Error payload for an API response: the HTTP status, an application error code and a message.
 */
using System.Runtime.Serialization;
using System.Net;

namespace OBROVIK.Utility.DomainModel.Common;

[DataContract(Name = "apiError")]
public class ApiError
{
    [DataMember(Name = "status")]
    public HttpStatusCode Status { get; set; }
    [DataMember(Name = "errorCode")]
    public ApiErrorCode ErrorCode {get; set;}
    [DataMember(Name = "message")]
    public string Message { get; set; }
}
